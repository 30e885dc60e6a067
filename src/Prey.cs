using UnityEngine;

/// <summary>
/// Plain data holder for a prey kind; SoundWavePick is the wave peak it answers to.
/// </summary>
public class Prey {

	public Prey()
	{
	}

	public int Id { get; set; }
	public string Name { get; set; }
	public float SoundWavePick { get; set; }
}

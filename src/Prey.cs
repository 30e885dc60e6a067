using UnityEngine;

/// <summary>
/// Plain data holder for a prey kind; SoundWavePeak is the wave peak it answers to.
/// </summary>
public class Prey {

	public Prey()
	{
	}

	public int Id { get; set; }
	public string Name { get; set; }
	public float SoundWavePeak { get; set; }
}

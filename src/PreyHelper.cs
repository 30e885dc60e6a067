using UnityEngine;

public static class PreyHelper {

	public static int PreysAvailable = 1;

	private static Prey[] preys = {
		new Prey {Id = 0, Name="Fly", SoundWavePick = 3}
	};

	/// <summary>
	/// Returns the first prey whose pick lies within 0.5 of the absolute peak, or null when none
	/// does.
	/// </summary>
	public static Prey GetPreyBeingImitated(float wavePickReached)
	{
		Prey preyMatched = null;

		for (int i = 0; i < PreyHelper.preys.Length; i++) 
		{
			// Sign is dropped, so -3.2 and 3.2 both match a pick of 3 (range 2.5 to 3.5).
			if (System.Math.Abs(wavePickReached) >= PreyHelper.preys [i].SoundWavePick - .5f &&
			    System.Math.Abs(wavePickReached) <= PreyHelper.preys [i].SoundWavePick + .5f) {
				preyMatched = PreyHelper.preys [i];
				break;
			}
		}

		return preyMatched;
	}

}

using UnityEngine;

public static class PreyHelper {

	public static int PreysAvailable = 1;

	private static Prey[] preys = {
		new Prey {Id = 0, Name="Fly", SoundWavePeak = 3}
	};

	/// <summary>
	/// Returns the first prey whose SoundWavePeak lies within 0.5 of the absolute peak, or null when
	/// none does.
	/// </summary>
	public static Prey GetPreyBeingImitated(float wavePeakReached)
	{
		Prey preyMatched = null;

		for (int i = 0; i < PreyHelper.preys.Length; i++) 
		{
			// Sign is dropped, so -3.2 and 3.2 both match a peak of 3 (range 2.5 to 3.5).
			if (System.Math.Abs(wavePeakReached) >= PreyHelper.preys [i].SoundWavePeak - .5f &&
			    System.Math.Abs(wavePeakReached) <= PreyHelper.preys [i].SoundWavePeak + .5f) {
				preyMatched = PreyHelper.preys [i];
				break;
			}
		}

		return preyMatched;
	}

}

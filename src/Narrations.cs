/*
 * Plays narration clips in order, one per PlayCurrent call, and wraps to the first clip after the
 * last. Start plays the first clip when startPlayOnAwake is set, and N plays the next one.
 */
using UnityEngine;

public class Narrations : MonoBehaviour {

	public static Narrations Instance;

	public bool startPlayOnAwake = true;
	public AudioClip[] clips;
	public int currentClip = 0;
	public AudioSource source;

	public void PlayCurrent()
	{
		source.Stop ();
		source.clip = clips [currentClip];
		source.Play ();

		currentClip++;

		if (currentClip > clips.Length - 1) {
			currentClip = 0;
		}
	}

	void Start () {
		Instance = this;
		source = GetComponent<AudioSource>();

		if (startPlayOnAwake) {
			PlayCurrent ();
		}
	}
	void Update () {
		if(Input.GetKeyDown(KeyCode.N))
		{
			PlayCurrent();
		}
	}
}

/*
 * Every four seconds, starting one second after Awake, plays vibrationPattern as a rhythm. It
 * skips a round if a playback is already running or the player's PlayerHunger reports GameOver.
 * Each character is one beat, playRate seconds apart: "1" plays the vibrate clip and any other
 * character is silent.
 */
using UnityEngine;

public class SoundPatternPlayer : MonoBehaviour 
{
	public AudioClip vibrateSound;
	public float playRate = 0.1f; // sets the playback speed

	public string vibrationPattern; // sets the number for the left and right movement

	private AudioSource source;
	private bool isPlaying = false;

	private int patternIndex;

	private bool gameOver = false;

	void Awake () 
	{
		source = GetComponent<AudioSource>();
		InvokeRepeating ("Play", 1f, 4f);
	}

	public void Reset()
	{
		patternIndex = 0;
		isPlaying = false;
	}

	public void Play()
	{
		this.gameOver = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerHunger> ().GameOver;

		if (!isPlaying && !this.gameOver) 
		{
			PlayPattern ();
		}
	}

	public void Stop()
	{
		isPlaying = false;
	}

	void PlayPattern()
	{
		Reset();
		isPlaying = true;
		PlayBeat ();
	}

	void PlayBeat()
	{
		print (patternIndex);
		// Stop takes effect here, because the next scheduled beat sees isPlaying false and resets
		// the index instead of playing.
		if (!isPlaying || patternIndex >= vibrationPattern.Length) 
		{
			patternIndex = 0;
			isPlaying = false;
			return;
		}

		if (vibrationPattern[patternIndex] == '1') 
		{
			source.PlayOneShot (vibrateSound, 1f);
		}

		patternIndex ++;
		Invoke ("PlayBeat", playRate);
	}
}

/*
 * Turns horizontal mouse movement into a string of moves. A confirmed change of direction records
 * "1", which also plays a sound and makes a wave; continued motion the same way, or a confirmed
 * stop, records "0". The last InputPatternSize entries are checked by PatternMatcher. A match
 * against vibrationPattern highlights the wave, clears the input and sets IsImitating for
 * maxMsImitating milliseconds, a flag that MoveToPlayer reads.
 */
using UnityEngine;
using System.Linq;

[RequireComponent(typeof(PatternMatcher))]
public class ImitatorController : MonoBehaviour 
{
	public enum State
	{
		Stopped,
		MovingRight,
		MovingLeft
	}

	public State currentState;

	public string vibrationPattern = "1110"; // sets the number of moves accepted
	public int InputPatternSize = 10;
	public float msToConfirmStop = 350.0f;
	public float msToConfirmSameDirection = 500.0f;
	public float msToConfirmChangeDirection = 350.0f;
	public float maxMsImitating = 500.0f;

	public bool IsImitating;
	public bool isMoving;

	private FixedSizedQueue<string> InputPattern;

	private float msCheckingStop;
	private float msCheckingSameDirection;
	private float msCheckingChangeDirection;
	private float msImitating;

	private PatternMatcher patternMatcher;
	private WaveLineRenderer waveRenderer;

	public AudioSource boingSound;
	
	// Use this for initialization
	void Start () 
	{
		currentState = State.Stopped;
		IsImitating = false;
		ResetInputPattern();

		patternMatcher = GetComponent<PatternMatcher>();
		waveRenderer = GameObject.FindGameObjectWithTag("Wave").transform.GetComponent<WaveLineRenderer>();
	}

	void Update()
	{
		CheckMouseInput();
		UpdateImitating();

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	void ResetInputPattern()
	{
		InputPattern = new FixedSizedQueue<string>(InputPatternSize);
	}

	void CheckMouseInput()
	{
		float deltaPosition = Input.GetAxis("Mouse X");

		if(deltaPosition != 0)
		{
			var movingDirection = deltaPosition > 0 ? State.MovingRight : State.MovingLeft;

			// currentState holds the last recorded move, so motion is compared against that move
			// and not against the previous frame.
			if (currentState == movingDirection)
			{
				//Same direction
				msCheckingSameDirection += Time.deltaTime * 1000;
			
				// Steady motion one way records a "0" every msToConfirmSameDirection ms, which is
				// 500 by default.
				if(msCheckingSameDirection >= msToConfirmSameDirection)
				{
					ProcessMovement(deltaPosition);

					msCheckingSameDirection = 0;
					msCheckingChangeDirection = 0;
				}
			}
			else
			{
				//Change in direction
				msCheckingChangeDirection += Time.deltaTime * 1000;
				
				// A reversal, or a start from Stopped, needs msToConfirmChangeDirection ms of
				// motion away from currentState. The timer builds up across frames and is cleared
				// only on confirmation or on a stop.
				if(msCheckingChangeDirection >= msToConfirmChangeDirection)
				{
					ProcessMovement(deltaPosition);
					
					msCheckingSameDirection = 0;
					msCheckingChangeDirection = 0;
				}
			}

			msCheckingStop = 0;
		}
		else
		{
			// A stop is recorded after msToConfirmStop ms with no horizontal motion, and each
			// further still stretch of that length records another "0".
			msCheckingStop += Time.deltaTime * 1000;

			if(msCheckingStop >= msToConfirmStop)
			{
				isMoving = false;

				msCheckingStop = 0;
				msCheckingSameDirection = 0;
				msCheckingChangeDirection = 0;

				ProcessNewState(State.Stopped);
			}
		}
	}

	/// <summary>
	/// All imitating logic is in this method
	/// </summary>
	void UpdateImitating()
	{
		if (IsImitating)
		{
			msImitating += Time.deltaTime * 1000;
			
			if (msImitating >= maxMsImitating)
			{
				IsImitating = false;
				msImitating = 0;
			}
		}
	}

	void ProcessMovement(float deltaPosition)
	{
		isMoving = true;

		if (deltaPosition > 0) 
		{
			ProcessNewState(State.MovingRight);
		} 
		else 
		{
			ProcessNewState(State.MovingLeft);
		}
	}

	void ProcessNewState(State newState)
	{
		string value = "1";
		
		// For example, Stopped, then Right, then Right again, then Stopped enqueues 1, 0, 0.
		if (newState == State.Stopped || this.currentState == newState) 
		{
			value = "0";
		} 
		else 
		{
			if (boingSound != null) {
				boingSound.Play();
			}
		}
		
		if(value == "1")
		{
			waveRenderer.GenerateWave();
		}
		
		InputPattern.Enqueue(value);
		
		if (patternMatcher.IsAMatch(vibrationPattern, InputPattern))
		{
			EmitSound();
		}
		
		// currentState is updated only after the value is chosen, because the comparison above
		// needs the previous move.
		this.currentState = newState;
		
		print("CurrentPattern: " + string.Join(",", InputPattern.ToArray()));
	}

	void EmitSound()
	{
		waveRenderer.HighlightWave();
		// Replacing the queue keeps the same moves from matching again on the next entry.
		ResetInputPattern();
		print("It's a match!!!");
		
		IsImitating = true;
	}
}

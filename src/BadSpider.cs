/*
 * Runs a small state machine against the object tagged Player. Once the player comes closer than
 * minDistanceToReceiveAttacks, an attack window opens for maxMsCanBeAttackedTimeSpan milliseconds;
 * after that CheckSurviving drops the spider back to TooFar. ReceivesAttack succeeds only inside
 * that window, and a successful attack raises OnDeath and destroys the object.
 */
using UnityEngine;
using System;

public class BadSpider : MonoBehaviour 
{
	public event Action OnDeath;

	private enum State
	{
		TooFar,
		CanReceiveAttack,
		Attacked
	}

	private State currentState;
	private Transform target;

	/// <summary>
	/// Counts milliseconds inside the attack window; reset when the window closes.
	/// </summary>
	private float msCanBeAttackedElapsed = 0;
	public float maxMsCanBeAttackedTimeSpan = 500.0f;
	private float minDistanceToReceiveAttacks = 0.5f;

	// Use this for initialization
	void Start () 
	{
		currentState = State.TooFar;
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		float distance = Vector3.Distance(transform.position, target.position);

		print ("Distance to player: " + distance);

		switch (currentState) {
		case State.TooFar:
			{
				if (distance < minDistanceToReceiveAttacks) {
					currentState = State.CanReceiveAttack;
				}
				break;
			}

		case State.CanReceiveAttack:
			{
				// deltaTime is in seconds, so multiplying by 1000 keeps the counter in
				// milliseconds. At 60 fps each frame adds about 16.7, so the default 500 ms window
				// closes after about 30 frames.
				msCanBeAttackedElapsed += Time.deltaTime * 1000;

				if (msCanBeAttackedElapsed >= maxMsCanBeAttackedTimeSpan) 
				{
					msCanBeAttackedElapsed = 0;
					CheckSurviving();
				}
				break;
			}
		}
	}

	public bool ReceivesAttack()
	{
		bool attackReceived = false;

		if (currentState == State.CanReceiveAttack)
		{
			attackReceived = true;
			currentState = State.Attacked;

			Die();
		}

		return attackReceived;
	}

	void CheckSurviving()
	{
		if (currentState != State.Attacked)
		{
			currentState = State.TooFar;
		}
	}

	protected void Die()
	{
		if (OnDeath != null)
		{
			// Subscribers such as BadSpiderSpawner run before Destroy is requested.
			OnDeath();
		}

		Destroy(this.gameObject);
	}
}

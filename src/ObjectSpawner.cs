/*
 * Spawns the spider prefab at this transform after a random delay between minTime and maxTime
 * seconds, and draws a new delay after each spawn.
 */
using UnityEngine;

public class ObjectSpawner : MonoBehaviour {

	public GameObject spider;
	public float maxTime = 5f;
	public float minTime = 2f;
	private float time;
	private float spawnTime;

	// Use this for initialization
	void Start () {
		SetRandomTime ();
		time = 0;
	}

	void FixedUpdate () {
		// Inside FixedUpdate, Time.deltaTime returns the fixed step.
		time += Time.deltaTime;

		if (time >= spawnTime) {
			SpawnObject ();
			SetRandomTime ();
		}
	}

	void SpawnObject(){
		time = 0;

		Instantiate (spider, transform.position, transform.rotation);
	}

	void SetRandomTime(){
		spawnTime = Random.Range (minTime, maxTime);
	}
}

using UnityEngine;

/// <summary>
/// Spawns a spider at a random interval between minTime and maxTime seconds.
/// </summary>
public class ObjectSpawner : MonoBehaviour {

	public GameObject spider;
	public float maxTime = 5f;
	public float minTime = 2f;
	private float time;
	private float spawnTime;

	// Use this for initialization
	void Start () {
		SetRandomTime ();
		// The timer starts at minTime, so the actual wait is spawnTime minus minTime, between 0
		// and 3 s by default.
		time = minTime;
	}

	void FixedUpdate () {
		time += Time.deltaTime;

		if (time >= spawnTime) {
			SpawnObject ();
			SetRandomTime ();
		}
	}

	void SpawnObject(){
		// Resetting to minTime rather than zero keeps the same shortened wait for every later
		// spawn.
		time = minTime;

		Instantiate (spider, transform.position, transform.rotation);
	}

	void SetRandomTime(){
		spawnTime = Random.Range (minTime, maxTime);
	}
}

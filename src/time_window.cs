/*
 * Watches the distance between the object named BadSpider and the object named Player. While that
 * distance is within dist, it schedules Death after wait_time seconds; Death only sets isDead and
 * logs.
 */
using UnityEngine;



public class time_window : MonoBehaviour {
	Transform target;
	Transform prey;
	bool isDead;
	public float wait_time = 20.0f;
	public float dist = 3.0f;
	public float distance;

	// Use this for initialization
	void Start () {
		target = GameObject.Find ("Player").transform;
		prey = GameObject.Find ("BadSpider").transform;
	
	}
	
	// Update is called once per frame
	void Update () {
		distance = Vector3.Distance (prey.position, target.position);

		if (distance <= dist) {
			Invoke ("Death", wait_time);
		}
	}

	void Death(){
		isDead = true;
		print ("I'm dead");
	}
}

/*
 * Moves this object toward the object tagged Prey at defaultSpeed. While the player's
 * ImitatorController reports IsImitating, it moves toward the player instead at defaultSpeed ×
 * speedToPlayer.
 */
using UnityEngine;

public class MoveToPlayer : MonoBehaviour
{
    public float defaultSpeed = 0.5f;
    public float speedToPlayer = 10;
    private Transform prey;
    private Transform player;

	private ImitatorController imitator;

    void Start()
    {
        prey = GameObject.FindGameObjectWithTag("Prey").transform;
        player = GameObject.FindGameObjectWithTag("Player").transform;
		imitator = player.GetComponent<ImitatorController>();
    }

    void Update()
    {
		if (imitator.IsImitating) {
			MoveTowardsTarget (player, defaultSpeed * speedToPlayer);
		} else {
			MoveTowardsTarget (prey, defaultSpeed);
		}
    }

    public void MoveTowardsTarget(Transform target, float speed)
    {
        // Get the distance to travel
        float step = speed * Time.deltaTime;

		transform.LookAt(target);
        // Move the prey
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
    }
}

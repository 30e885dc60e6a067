/*
 * Spawns one food object, timeBetweenSpawns seconds after Start, at a random spawn point.
 */
using UnityEngine;

public class ObjectSpawner2 : MonoBehaviour
{
    public Transform[] spawnPoints;
    public GameObject food;
    public float timeBetweenSpawns;
    private int lastSpawn;

    // Use this for initialization
    void Start()
    {
        Invoke("Spawn", timeBetweenSpawns);
    }

    public void Spawn()
    {

        int point = Random.Range(0, spawnPoints.Length);

        // Draws again by recursion until the point differs from lastSpawn, unless there is only
        // one point. lastSpawn starts at 0, so with several points the spawn avoids index 0.
        if (lastSpawn == point && spawnPoints.Length > 1)
        {
            Spawn();
        }
        else
        {
            Instantiate(food, spawnPoints[point].position, spawnPoints[point].rotation);

            lastSpawn = point;
        }

    }
}

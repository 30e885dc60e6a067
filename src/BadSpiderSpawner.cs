/*
 * Keeps one spider in play. Start spawns a BadSpider at (1,0,-2) and subscribes to its OnDeath;
 * the handler only raises a flag, and the next Update spawns the replacement.
 */
using UnityEngine;

[RequireComponent(typeof(BadSpider))]
public class BadSpiderSpawner : MonoBehaviour 
{
	public BadSpider badSpider;
	private bool generateNewBadSpider;

	// Use this for initialization
	void Start () 
	{
		generateNewBadSpider = true;
		GenerateNewBadSpider();
	}
	
	// Update is called once per frame
	void Update () 
	{
		GenerateNewBadSpider();
	}

	void GenerateNewBadSpider()
	{
		if(generateNewBadSpider)
		{
			Vector3 spawnPosition = new Vector3(1,0,-2);
			BadSpider badSpiderInstance =  Instantiate(badSpider, spawnPosition, Quaternion.identity);
			badSpiderInstance.OnDeath += OnBadSpiderDeath;

			// Clearing the flag stops Update from spawning another spider every frame.
			generateNewBadSpider = false;
		}
	}

	void OnBadSpiderDeath()
	{
		print("new spider");
		generateNewBadSpider = true;
	}
}

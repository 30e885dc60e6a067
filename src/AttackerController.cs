/*
 * Each space press plays the chomp sound and tries to bite an object tagged BadSpider. The
 * player's PlayerHunger gains EnergyGain if that spider accepts the attack, and loses
 * FailAttackEnergyLose otherwise.
 */
using UnityEngine;

public class AttackerController : MonoBehaviour 
{
	public int FailAttackEnergyLose = 200;
	public int EnergyGain = 100;

	private PlayerHunger playerHunger;
	public AudioSource chompSound;

	// Use this for initialization
	void Start () 
	{
		playerHunger = transform.GetComponent<PlayerHunger>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		CheckAttack();
	}

	void CheckAttack()
	{
		if(Input.GetKeyDown("space"))
		{
			Attack();
		}
	}

	void Attack()
	{
		if (chompSound != null) {
			chompSound.Play ();
		}

		GameObject prey = GameObject.FindGameObjectWithTag("BadSpider");

		// A missing spider, or one outside its attack window, counts as a failed bite and costs
		// energy.
		if (prey && prey.transform && prey.transform.GetComponent<BadSpider>().ReceivesAttack())
		{
			playerHunger.ChangeHealthByDelta(EnergyGain);
		}
		else
		{
			playerHunger.ChangeHealthByDelta(-FailAttackEnergyLose);
		}
	}
}

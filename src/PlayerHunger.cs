/*
 * Tracks the player's energy, draining it by hungerIncreaseRate per second and redrawing the
 * hunger bar through BarUI after each change. ChangeHealthByDelta applies bites and clamps the
 * value to the range 0 to maxHealth. When energy reaches zero, GameOver is set and the death sound
 * plays; three seconds later, Space reloads the Main scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerHunger : MonoBehaviour 
{
	public int startingHealth = 1000;
	public int maxHealth = 1000;
	public int hungerIncreaseRate = 45;
	public Image hungerBar;
	public Animator gameOverAnim;

	private float currentHealth;
	public bool GameOver = false;
	private BarUI hungerBarUI;
	public AudioSource deathSound;

	private bool delayedGameOver = false;

	void Awake () 
	{
		hungerBarUI = hungerBar.GetComponent<BarUI>();
		
		ResetHunger();
	}

	void Update () 
	{
		IncreaseHunger();

		gameOverAnim.SetBool("isGameOver", GameOver);

		if (GameOver && delayedGameOver) {
			if (Input.GetKeyDown (KeyCode.Space)) {
				SceneManager.LoadScene ("Main");
			}
		}
	}

	public void ChangeHealthByDelta(int amount)
	{
		currentHealth += amount;

		if (currentHealth > maxHealth) 
		{
			currentHealth = maxHealth;
		} 
		else if (currentHealth < 0)
		{
			currentHealth = 0;
		}

		UpdateBarUI();
	}

	public void ResetHunger()
	{
		currentHealth = startingHealth;
		
		UpdateBarUI();
	}

	void IncreaseHunger()
	{
		// Use delta time in case the framerate is actually shitty.
		if (GameOver) return;

		currentHealth -= hungerIncreaseRate * Time.deltaTime;
		
		UpdateBarUI();

		if (currentHealth <= 0 && !GameOver)
		{
			Death();
		}
	}

	void UpdateBarUI()
	{
		hungerBarUI.SetValue(currentHealth, maxHealth);
	}

	void Death()
	{
		GameOver = true;
		print ("I'm dead");

		if (deathSound != null) {
			deathSound.Play ();
		}

		// Until DelayedDeath runs, Update ignores Space even though GameOver is already set.
		Invoke ("DelayedDeath", 3.0f);
	}

	void DelayedDeath()
	{
		delayedGameOver = true;
	}
}

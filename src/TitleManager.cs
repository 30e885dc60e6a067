/*
 * Drives the title-screen animator. Once the imitator reports movement, the options appear a
 * second later; after that, Space starts gameSceneName or closes the credits, and C shows the
 * credits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleManager : MonoBehaviour {

	public bool playerMoved = false;
	public bool playerCloseEnough = false;
	public string gameSceneName;

	private Animator titleAnimator;
	public ImitatorController imitator;

	private bool isShowingOptions = false;
	private bool isShowingCredits = false;

	void Start () {
		titleAnimator = this.gameObject.GetComponent<Animator>();
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
				Application.Quit();
		}

		titleAnimator.SetBool("playerMoved", playerMoved);
		titleAnimator.SetBool("isShowingCredits", isShowingCredits);

		if(imitator.isMoving)
		{
			// The Invoke is queued on every frame of movement, so ShowOptions runs many times. Its
			// credits check keeps it from playing the options animation over the credits.
			Invoke("ShowOptions", 1.0f);
		}

		if(isShowingOptions)
		{
			if(Input.GetKeyDown(KeyCode.Space))
			{
				if(isShowingCredits)
				{
					titleAnimator.Play("HideCredits");
					isShowingCredits = false;
				}
				else
				{
					titleAnimator.Play("StartSelected");
					SceneManager.LoadScene(gameSceneName);
				}
			}

			if(Input.GetKeyDown(KeyCode.C))
			{
				titleAnimator.Play("CreditsSelected");
				isShowingCredits = true;
			}
		}
	}

	void ShowOptions()
	{
		if (!isShowingCredits)
		{
			titleAnimator.Play("ShowOptions");
			isShowingOptions = true;
		}
	}
}

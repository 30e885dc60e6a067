/*
 * Shows the ratio of current to max value as the Image fill amount, and picks one of four sprites
 * by threshold.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarUI : MonoBehaviour {

	public Sprite fullBar;
	public Sprite threeQuartersBar;
	public Sprite halfBar;
	public Sprite lowBar;

	private Image image;

	/// <summary>
	/// Sets the values of the current status bar
	/// </summary>
	/// <param name="currentValue"></param>
	/// <param name="maxValue"></param>
	public void SetValue(float currentValue, float maxValue)
	{
		image = GetComponent<Image>();
		float ratio = currentValue / maxValue;
		Sprite barSprite;

		// The thresholds are strict, so a ratio of exactly 0.7 gets threeQuartersBar and exactly
		// 0.3 gets lowBar.
		if (ratio > 0.7) {
			barSprite = fullBar;
		} else if (ratio > 0.5) {
			barSprite = threeQuartersBar;
		} else if (ratio > 0.3f) {
			barSprite = halfBar;
		} else {
			barSprite = lowBar;
		}

		image.fillAmount = ratio;
		image.sprite = barSprite;
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the pause panel digits whenever it is enabled, so values are current at each pause.
/// </summary>
public class PausePanelValue : MonoBehaviour {


	public Image[] score;

	public Image[] rultiplier;

	public Image[] combos;

	public Image[] timer;

	public Sprite[] sprite;
	public Sprite[] timerSprite;


	public Score scoreGo;
	public Timer timerGo;

	// Use this for initialization
	void OnEnable () {
		SetValue ();
	}

	void SetValue()
	{


		// Below 100 the score uses only the first two images and hides the third, which shows
		// again from 100. Multiplier, combo and timer are assumed to stay within 0 to 99.
		if (scoreGo.scoreValue < 100) {
			score [0].sprite = sprite [scoreGo.scoreValue / 10];
			score [1].sprite = sprite [scoreGo.scoreValue % 10];
			score [2].gameObject.SetActive (false);
		} 
		else 
		{
			score [2].gameObject.SetActive (true);
			score [0].sprite = sprite [scoreGo.scoreValue / 100];
			score [1].sprite = sprite [scoreGo.scoreValue % 100 / 10];
			score [2].sprite = sprite [scoreGo.scoreValue % 10];
		}

		rultiplier[0].sprite = sprite [Rultiplier.rultiplier/10];
		rultiplier[1].sprite = sprite [Rultiplier.rultiplier%10];

		combos[0].sprite = sprite [Congratulate.index/10];
		combos[1].sprite = sprite [Congratulate.index%10];

		timer[0].sprite = timerSprite[timerGo.timerTime/10];
		timer[1].sprite = timerSprite[timerGo.timerTime%10];


	}

}

/*
 * Plays the fail screen's sound and animations, pays out gold from the score weighted by hit
 * accuracy, and shows score, gold and record as digit sprites. It then reports the lost stage and
 * resets the saved stage and score. The two public methods restore normal time and load a scene.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FailButton : MonoBehaviour
{
	public Image[] score;
	public Image[] record;
	public Image[] gold;

	public Sprite[] scoreSprite;
	public Sprite[] recordSprite;
	public Sprite[] goldSprite;

	public Score scoreGo;

	public GameObject failBg;
	public GameObject failText;

	int goldValue;
	int recordValue;
	private int fg;

	void Start()
	{
		SoundManager.go.PlaySound(4);

		// SetUpdate(true) runs these tweens on unscaled time, so they still play whatever
		// Time.timeScale is set to. Each OnComplete starts the next step, so the text only appears
		// after the background settles.
		failBg.transform.DOScale (Vector3.one, 0.5f).SetEase (Ease.Linear).SetUpdate (true).OnComplete (delegate {
			failBg.transform.DOScale (Vector3.one *0.95f, 0.3f).SetEase (Ease.Linear).SetUpdate (true).OnComplete (delegate {
				failText.transform.localScale = Vector3.one*2;
				failText.SetActive(true);
				failText.transform.DOScale (Vector3.one, 0.5f).SetUpdate (true).SetEase (Ease.InCubic);
			});
		});


		// The zero-shot case avoids a division by zero. Otherwise fg is the hit percentage,
		// truncated, so 3 hits in 4 shots gives 75.
		if (Congratulate.shotCount == 0) {
			fg = 0;
		} else {
			fg = (int)(Congratulate.scoreCount * 100 / (Congratulate.shotCount * 1f));
		}
		recordValue = PlayerPrefs.GetInt("Challenge0");
		// For example, a score of 120 at fg 75 pays 90 gold.
		goldValue = (int)(scoreGo.scoreValue * (fg/100f));
		PublicData.AddGold (goldValue);

		SetValue ();

		// Reports the stage that was lost, before Stage is cleared.
		SystemPorting.loseStage(PlayerPrefs.GetInt("Stage")+1);

		PlayerPrefs.SetInt("Stage",0);
		PlayerPrefs.SetInt("Score",0);
	}
	/// <summary>
	/// Each value fills fixed digit slots, and leading slots are hidden for smaller values.
	/// </summary>
	void SetValue()
	{
		if (scoreGo.scoreValue >= 100)
		{
			score[0].sprite = scoreSprite[scoreGo.scoreValue/100];
			score[1].sprite = scoreSprite[scoreGo.scoreValue%100/10];
			score[2].sprite = scoreSprite[scoreGo.scoreValue%10];
		}
		else
		{
			score[0].gameObject.SetActive(false);
			score[1].sprite = scoreSprite[scoreGo.scoreValue/10];
			score[2].sprite = scoreSprite[scoreGo.scoreValue%10];
		}

		if (goldValue >= 1000)
		{
			gold[0].sprite = goldSprite[goldValue/1000];
			gold[1].sprite = goldSprite[goldValue%1000/100];
			gold[2].sprite = goldSprite[goldValue%100/10];
			gold[3].sprite = goldSprite[goldValue%10/1];
		}
		else if(goldValue >= 100&&goldValue<1000)
		{
			gold[0].gameObject.SetActive(false);
			gold[1].sprite = goldSprite[goldValue%1000/100];
			gold[2].sprite = goldSprite[goldValue%100/10];
			gold[3].sprite = goldSprite[goldValue%10/1];
		}
		else if(goldValue < 100)
		{
			// Below 100, only the two middle slots are used, so 90 shows as 9 and 0.
			gold[0].gameObject.SetActive(false);
			gold[3].gameObject.SetActive(false);
			gold[1].sprite = goldSprite[goldValue/10];
			gold[2].sprite = goldSprite[goldValue%10];
		}


		if(recordValue >= 100)
		{
			record[0].sprite = recordSprite[recordValue/100];
			record[1].sprite = recordSprite[recordValue%100/10];
			record[2].sprite = recordSprite[recordValue%10];
		}
		else 
		{
			record[0].gameObject.SetActive(false);
			record[1].sprite = recordSprite[recordValue/10];
			record[2].sprite = recordSprite[recordValue%10];
		}
	}

	public void Select()
	{
		SoundManager.go.PlaySound(0);
		// Time.timeScale carries over into the next scene, so it is reset before loading.
		Time.timeScale=1;
		Application.LoadLevel(1);
	}
	public void Restart()
	{
		SoundManager.go.PlaySound(0);
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevel);
	}
}

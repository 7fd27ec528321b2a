/*
 * Grants the daily reward for the day saved under "Daily", refreshes the gold display, and draws
 * the amount as digit sprites. Saved days 0 to 5 give 100 to 600 and day 6 gives 1000. A short
 * pop-scale plays on the panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class DailyGoldGet : MonoBehaviour {
	public Image[] image;
	public Sprite[] sprite;
	public ShowGold showGold;
	public SetGoldValuePos setPos;
	private int goldValue;

	// Use this for initialization
	void Start () {
		transform.DOScale (Vector3.one * 1.05f, 0.5f).SetEase (Ease.Linear).OnComplete (()=>{
			transform.DOScale (Vector3.one * 1, 0.2f).SetEase (Ease.Linear);
		});
		SetGoldValue ();
		ShowGoldValue ();
	}

	void SetGoldValue () {
		switch (PlayerPrefs.GetInt("Daily") + 1) {
		case 1:
 			goldValue = 100;
			break;
		case 2:
			goldValue = 200;
			break;
		case 3:
			goldValue = 300;
			break;
		case 4:
			goldValue = 400;
			break;
		case 5:
			goldValue = 500;
			break;
		case 6:
			goldValue = 600;
			break;
		case 7:
			goldValue = 1000;
			break;
		// Any other saved day leaves goldValue at 0, which is still added and drawn.
		default:
			break;
		}
		PublicData.AddGold (goldValue);
		showGold.ShowGoldValue ();
		setPos.SetPos ();
	}

	void ShowGoldValue () {
		for (int i = 0; i < goldValue.ToString ().Length; i++) {
			// Fills images right to left: digit i is value mod 10^(i+1) divided by 10^i. For 300,
			// this gives image[2]=0, image[1]=0 and image[0]=3.
			image [goldValue.ToString ().Length - 1 - i].sprite = sprite [goldValue % (int)Mathf.Pow (10, i + 1) / (int)Mathf.Pow (10, i)];
		}
		// Three-digit amounts leave image[3] unused, so it is hidden.
		if (goldValue.ToString ().Length == 3) {
			image[3].gameObject.SetActive(false);
		}
	}
}

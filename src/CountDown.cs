/*
 * Runs the pre-game countdown. With index starting at 2, each second plays a tick and shows
 * sprite[1], then sprite[0], with a punch-scale. On the third tick it starts Timer, enables the
 * ball and pause button, then deactivates itself.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CountDown : MonoBehaviour {
	public Sprite[] sprite;
	public Image image;
	public BallController ballC;
	public Button buttonPause;
	private float timer; 
	private int index = 2;

	// Use this for initialization
	void Start () {
		// Pause stays unusable until the countdown ends.
		buttonPause.enabled = false;
		transform.DOPunchScale (Vector3.one * -0.5f, 0.5f, 2, 1).SetEase (Ease.InCubic);
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if (timer >= 1) {
			SoundManager.go.PlaySound(5);
			timer = 0;
			if (index > 0) {
				index--;
				image.sprite = sprite [index];
				image.SetNativeSize ();
				transform.DOPunchScale (Vector3.one * -0.5f, 0.5f, 2, 1).SetEase (Ease.InCubic);
			} else {
				Timer.isStart = true;
				ballC.enabled = true;
				buttonPause.enabled = true;
				gameObject.SetActive(false);
			}
		}
	}
}

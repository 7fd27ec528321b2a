/*
 * Shows shot feedback driven by static flags that other code sets. Update consumes each flag once.
 * A success plays a score effect and either a popping, blinking congratulation sprite or, once
 * index passes 3, a firework. A hit-wall flag shows a wall message. Both objects are hidden again
 * after timed intervals.
 */
using UnityEngine;
using DG.Tweening;

public class Congratulate : MonoBehaviour {

	/// <summary>
	/// Selects the next congratulation sprite and advances per sprite shown; past 3 it is pinned at
	/// 4.
	/// </summary>
	public static int index;
	public static bool isCongratulate;
	public static bool isHitWall;
	public static int shotCount;
	public static int scoreCount;
	public Sprite[] sprite;
	public GameObject fireWork;
	public GameObject hitWall;
	public GameObject effect;

	private SpriteRenderer spriteRenderer;
	private Tweener ani1;
	private Tweener ani2;
	private float timerFireWork;
	private float timerHitWall;

	// Use this for initialization
	void Start () {
		shotCount = 0;
		scoreCount = 0;
		index = 0;
		isCongratulate = false;
		isHitWall = false;
		spriteRenderer = GetComponent<SpriteRenderer> ();
		ani1 = spriteRenderer.transform.DOScale(Vector3.one * 1.1f, 0.3f);
		ani2 = spriteRenderer.DOFade(0f, 0.4f).SetLoops (5, LoopType.Yoyo).SetEase (Ease.Linear);
		// Creating and then killing both tweens leaves non-null Tweeners, so ShowCongratulate can
		// call IsPlaying on them before any real animation has run.
		ani1.Kill ();
		ani2.Kill ();
		SetPos ();
		SystemPorting.enterStage (PlayerPrefs.GetInt ("Stage") + 1);
	}
	
	// Update is called once per frame
	void Update () {
		if (isCongratulate) {
			timerHitWall = 3f;
			hitWall.SetActive (false);
			isCongratulate = false;
			if (index <= 3) {
				ScoreEffect (Rultiplier.rultiplier);
				// A value of 5 makes an already active firework pass the 4.6 s limit on the next
				// frame, so it is hidden.
				timerFireWork = 5;
				ShowCongratulate ();
			} else {
				SoundManager.go.PlaySound(9);
				ScoreEffect (Rultiplier.rultiplier);
				timerFireWork = 0;
				fireWork.SetActive (true);
				index = 4;
			}
		} 
		if (isHitWall) {
			// Restarts the 2 s count, which a success left at 3.
			timerHitWall = 0f;
			hitWall.SetActive (true);
			isHitWall = false;
		} 
		if (fireWork.activeSelf) {
			timerFireWork += Time.deltaTime;
			if (timerFireWork > 4.6f) {
				timerFireWork = 0f;
				fireWork.SetActive (false);
			}
		}
		if (hitWall.activeSelf) {
			timerHitWall += Time.deltaTime;
			if (timerHitWall > 2) {
				timerHitWall = 0f;
				hitWall.SetActive (false);
			}
		}
	}

	void SetPos () {
		if (PublicData.SceneModel > 3) {
			transform.parent.transform.localScale = new Vector3(0.099f, 0.095f, 1);
			transform.parent.transform.position = new Vector3 (0.007f, 0.932f, 1.149f);
		}
	}

	public void ShowCongratulate () {
		spriteRenderer.sprite = sprite[index];
		if (ani1.IsPlaying()) {
			ani1.Kill();
		}
		if (ani2.IsPlaying()) {
			ani2.Kill ();
		}
		// A zero-length fade restores full opacity before the sprite pops out of zero scale.
		spriteRenderer.DOFade (1f, 0f);
		spriteRenderer.transform.localScale = Vector3.zero;
		// Scales up over 0.3 s, then runs five 0.4 s yoyo fades; with an odd loop count it ends
		// fully transparent, about 2 s later.
		ani1 = spriteRenderer.transform.DOScale(Vector3.one * 1f, 0.3f).OnComplete (()=>{
			ani2 = spriteRenderer.DOFade(0f, 0.4f).SetLoops (5, LoopType.Yoyo).SetEase (Ease.Linear);
		});
		index++;
	}

	void ScoreEffect (int scoreValue) {
		GameObject obj = Instantiate (effect);
		// Needs a GameObject tagged UI in the scene.
		obj.transform.SetParent (GameObject.FindGameObjectWithTag ("UI").transform);
		obj.transform.localScale = Vector3.one;
		// Two-digit values are placed 21 units further left.
		if (scoreValue >= 10) {
			obj.transform.localPosition = new Vector3(-151, 240, 0);
		} else {
			obj.transform.localPosition = new Vector3(-130, 240, 0);
		}
		
		obj.GetComponent<ScoreEffect> ().scoreValue = scoreValue;
	}
}

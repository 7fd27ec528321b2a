/*
 * Fades the attached Image's alpha to zero and back in a repeating linear yoyo loop, starting in
 * Start.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LightSlash : MonoBehaviour {

    Image image;
	// Use this for initialization
	void Start () {
        image = GetComponent<Image>();
        image.DOFade(0, 0.5f).SetEase(Ease.Linear).SetLoops(10000, LoopType.Yoyo).Play();
	}
}

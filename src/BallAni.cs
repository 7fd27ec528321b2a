using UnityEngine;
using UnityEngine.UI;

public class BallAni : MonoBehaviour {

	public Sprite[] sprite;
	public float timeInterval;
	Image image;
	float timer;
	int index;
   
	// Use this for initialization
	void Start () {
		image = GetComponent<Image> ();
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if (timer > timeInterval) {
			// Resetting to zero discards leftover time, so each sprite shows at least
			// timeInterval.
			timer=0;
			if (index < sprite.Length-1) {
				index++;
			} else {
				index=0;
			}
			image.sprite=sprite [index];
		}
	}
}

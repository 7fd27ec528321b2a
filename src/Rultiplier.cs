/*
 * Draws the shared multiplier as two digit sprites, using the sprite set for the current scene.
 * Any code can change the static value, and Update redraws only when it differs from the value
 * last drawn.
 */
using UnityEngine;

public class Rultiplier : MonoBehaviour {

	public static int rultiplier=2;

	public SpriteRenderer [] rultiplierValueNum;

	public Sprite[] spriteScene1;
	public Sprite[] spriteScene2;
	public Sprite[] spriteScene3;
	public Sprite[] spriteScene4;
	public Sprite[] spriteScene5;
	public Sprite[] spriteScene6;


	private int shownRultiplier;

	void Start () {
		// Draws once at the start so the value shows before it first changes.
		shownRultiplier = rultiplier;
		ShowRultiplierValue ();
	}

	void Update()
	{
		if (shownRultiplier != rultiplier) {
			ShowRultiplierValue ();
			shownRultiplier = rultiplier;
		}

	} 

	void ShowRultiplierValue()
	{
		// SceneModel 1 to 6 picks the sprite set; a multiplier of 12 draws sprites 1 and 2. Any
		// other SceneModel leaves the images as they were.
		switch (PublicData.SceneModel) {
		case 1:
			rultiplierValueNum [0].sprite = spriteScene1 [rultiplier / 10];
			rultiplierValueNum [1].sprite = spriteScene1 [rultiplier % 10]; 
			break;
		case 2:
			rultiplierValueNum [0].sprite = spriteScene2 [rultiplier / 10];
			rultiplierValueNum [1].sprite = spriteScene2 [rultiplier % 10]; 
			break;
		case 3:
			rultiplierValueNum [0].sprite = spriteScene3 [rultiplier / 10];
			rultiplierValueNum [1].sprite = spriteScene3 [rultiplier % 10]; 
			break;
		case 4:
			rultiplierValueNum [0].sprite = spriteScene4 [rultiplier / 10];
			rultiplierValueNum [1].sprite = spriteScene4 [rultiplier % 10]; 
			break;
		case 5:
			rultiplierValueNum [0].sprite = spriteScene5 [rultiplier / 10];
			rultiplierValueNum [1].sprite = spriteScene5 [rultiplier % 10]; 
			break;
		case 6:
			rultiplierValueNum [0].sprite = spriteScene6 [rultiplier / 10];
			rultiplierValueNum [1].sprite = spriteScene6 [rultiplier % 10]; 
			break;

		default:
			break;

		}

	}
}

/*
 * Shows a two-digit life counter, using digit sprites from the array that PublicData.SceneModel
 * selects.
 */
using UnityEngine;

public class Life : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Reducing by 0 just draws the starting lifeValue.
        ShowLife(0);
	}

    public SpriteRenderer[] lifeValueNum;
    public Sprite[] spriteScene1;
    public Sprite[] spriteScene2;
    public Sprite[] spriteScene3;
    public Sprite[] spriteScene4;
    public Sprite[] spriteScene5;
    public Sprite[] spriteScene6;

    public int lifeValue;

    public void ShowLife(int lifeReduce)
    {
        // The reduction only applies while lifeValue is above 0.
        if (lifeValue > 0)
            lifeValue -= lifeReduce;

        switch (PublicData.SceneModel)
        {
            case 1:
                // The tens and units digits index the sprite arrays: lifeValue 23 uses sprite 2,
                // then sprite 3. Values must stay between 0 and 99, and each array needs ten
                // sprites. A SceneModel outside 1 to 6 leaves the digits unchanged.
                lifeValueNum[0].sprite = spriteScene1[lifeValue / 10];
                lifeValueNum[1].sprite = spriteScene1[lifeValue % 10];
                break;
            case 2:
                lifeValueNum[0].sprite = spriteScene2[lifeValue / 10];
                lifeValueNum[1].sprite = spriteScene2[lifeValue % 10];
                break;
            case 3:
                lifeValueNum[0].sprite = spriteScene3[lifeValue / 10];
                lifeValueNum[1].sprite = spriteScene3[lifeValue % 10];
                break;
            case 4:
                lifeValueNum[0].sprite = spriteScene4[lifeValue / 10];
                lifeValueNum[1].sprite = spriteScene4[lifeValue % 10];
                break;
            case 5:
                lifeValueNum[0].sprite = spriteScene5[lifeValue / 10];
                lifeValueNum[1].sprite = spriteScene5[lifeValue % 10];
                break;
            case 6:
                lifeValueNum[0].sprite = spriteScene6[lifeValue / 10];
                lifeValueNum[1].sprite = spriteScene6[lifeValue % 10];
                break;
        }
    }
}

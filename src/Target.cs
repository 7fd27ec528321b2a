/*
 * Shows the challenge target score as up to three digit sprites. The sprite set is chosen by
 * PublicData.SceneModel.
 */
using UnityEngine;

public class Target : MonoBehaviour
{
    public SpriteRenderer[] targetValue;
    public Sprite[] spriteScene1;
    public Sprite[] spriteScene2;
    public Sprite[] spriteScene3;
    public Sprite[] spriteScene4;
    public Sprite[] spriteScene5;
    public Sprite[] spriteScene6;
    public int target;

    // Use this for initialization
    void Start()
    {
        // Runs once, so target must be set before this Start; ValueManager.SetValue assigns it.
        ShowTargetValue();
    }

    private void ShowTargetValue()
    {
        // Below 100, the hundreds renderer is hidden and the remaining digits keep their scene
        // positions. At 100 or more, all three are moved to fixed local positions so the wider
        // number fits.
        if (target < 100)
        {
            targetValue[0].gameObject.SetActive(false);
        }
        else
        {
            targetValue[0].transform.localPosition = new Vector3(-0.085f, 1.18f, 1.01f);
            targetValue[1].transform.localPosition = new Vector3(-0.03f, 1.18f, 1.01f);
            targetValue[2].transform.localPosition = new Vector3(0.027f, 1.18f, 1.01f);
        }
        // Splits the digits as hundreds, tens and units: a target of 250 uses sprites 2, 5 and 0,
        // and 90 uses 0, 9 and 0 with the first one hidden. SceneModel values outside 1 to 6
        // assign nothing.
        switch (PublicData.SceneModel)
        {
            case 1:
                targetValue[0].sprite = spriteScene1[target / 100];
                targetValue[1].sprite = spriteScene1[target % 100 / 10];
                targetValue[2].sprite = spriteScene1[target % 10];
                break;
            case 2:
                targetValue[0].sprite = spriteScene2[target / 100];
                targetValue[1].sprite = spriteScene2[target % 100 / 10];
                targetValue[2].sprite = spriteScene2[target % 10];
                break;
            case 3:
                targetValue[0].sprite = spriteScene3[target / 100];
                targetValue[1].sprite = spriteScene3[target % 100 / 10];
                targetValue[2].sprite = spriteScene3[target % 10];
                break;
            case 4:
                targetValue[0].sprite = spriteScene4[target / 100];
                targetValue[1].sprite = spriteScene4[target % 100 / 10];
                targetValue[2].sprite = spriteScene4[target % 10];
                break;
            case 5:
                targetValue[0].sprite = spriteScene5[target / 100];
                targetValue[1].sprite = spriteScene5[target % 100 / 10];
                targetValue[2].sprite = spriteScene5[target % 10];
                break;
            case 6:
                targetValue[0].sprite = spriteScene6[target / 100];
                targetValue[1].sprite = spriteScene6[target % 100 / 10];
                targetValue[2].sprite = spriteScene6[target % 10];
                break;
            default:
                break;
        }
    }
}

/*
 * Shows the stage number as two digit sprites. The sprite set is chosen by PublicData.SceneModel.
 */
using UnityEngine;

public class Stage : MonoBehaviour
{
    public SpriteRenderer[] stageValueNum;
    public Sprite[] spriteScene1;
    public Sprite[] spriteScene2;
    public Sprite[] spriteScene3;
    public Sprite[] spriteScene4;
    public Sprite[] spriteScene5;
    public Sprite[] spriteScene6;
    public int stage = 0;

    // Use this for initialization
    void Start()
    {
        // Runs only once, so stage must already hold its final value; ValueManager.SetValue writes
        // it.
        ShowStageValue();
    }

    private void ShowStageValue()
    {
        // SceneModel 1 to 6 selects one of six digit sprite sets. Any other value leaves the
        // renderers unchanged.
        switch (PublicData.SceneModel)
        {
            case 1:
                // Tens, then units: stage 7 uses sprites 0 and 7, and stage 12 uses 1 and 2.
                // Values of 100 or more would need a tens index of 10 or more.
                stageValueNum[0].sprite = spriteScene1[stage / 10];
                stageValueNum[1].sprite = spriteScene1[stage % 10];
                break;
            case 2:
                stageValueNum[0].sprite = spriteScene2[stage / 10];
                stageValueNum[1].sprite = spriteScene2[stage % 10];
                break;
            case 3:
                stageValueNum[0].sprite = spriteScene3[stage / 10];
                stageValueNum[1].sprite = spriteScene3[stage % 10];
                break;
            case 4:
                stageValueNum[0].sprite = spriteScene4[stage / 10];
                stageValueNum[1].sprite = spriteScene4[stage % 10];
                break;
            case 5:
                stageValueNum[0].sprite = spriteScene5[stage / 10];
                stageValueNum[1].sprite = spriteScene5[stage % 10];
                break;
            case 6:
                stageValueNum[0].sprite = spriteScene6[stage / 10];
                stageValueNum[1].sprite = spriteScene6[stage % 10];
                break;
            default:
                break;
        }
    }
}

/*
 * Shows the running score as sprite digits and picks the digit art by PublicData.SceneModel. Start
 * makes GetScore the handler on PointTrigger.Point and then draws the starting value. Each later
 * call adds points, caps the total at 999 and splits it into digits. Below 100 two renderers show
 * tens and ones. From 100 up a third renderer is switched on and all renderers are laid out again
 * in a row.
 */
using UnityEngine;
using DG.Tweening;

public class Score : MonoBehaviour
{
    /// <summary>
    /// Digit renderers from left to right: under 100 only indices 0 and 1 are used, from 100 up
    /// indices 0 to 2 are used, so at least three must be assigned.
    /// </summary>
    public SpriteRenderer[] scoreValueNum;

    /// <summary>
    /// One sprite set per scene model 1 to 6, indexed by digit value, so each set needs entries for
    /// the digits 0 through 9.
    /// </summary>
    public Sprite[] spriteScene1;
    public Sprite[] spriteScene2;
    public Sprite[] spriteScene3;
    public Sprite[] spriteScene4;
    public Sprite[] spriteScene5;
    public Sprite[] spriteScene6;
    
	/// <summary>
	/// Running total that GetScore adds to; it is capped at 999 so it never needs more than three
	/// digit renderers.
	/// </summary>
	public int scoreValue = 0;	


    private void Start()
    {
        // Clearing the static delegate first drops any handlers still attached to it, so after the
        // next line GetScore is its only handler at this point.
        PointTrigger.Point = null;
        PointTrigger.Point += GetScore;
        // Adding zero draws the current total without changing it, so the digits are right before
        // any point is scored.
        GetScore(0);
    }

    void GetScore(int score)
    {
        scoreValue += score;

        // Clamp only at the top, so that, for example, 995 + 10 = 1005 is stored and shown as 999.
        if (scoreValue > 999)
        {
            scoreValue = 999;
        }

        // The scene model chooses which sprite set draws the digits; a value outside 1 to 6 still
        // updates scoreValue but leaves the shown digits as they were.
        switch (PublicData.SceneModel)
        {
            case 1:
                // Two digits with a leading zero: 7 shows as 0 and 7, and 47 shows as 4 (47 / 10)
                // and 7 (47 % 10).
                if (scoreValue < 100)
                {
                    scoreValueNum[0].sprite = spriteScene1[scoreValue / 10];
                    scoreValueNum[1].sprite = spriteScene1[scoreValue % 10];
                }
                else
                {
                    // The third renderer is only ever switched on here and never switched off in
                    // this class; since the total only grows, it stays visible once reached.
                    scoreValueNum[2].transform.gameObject.SetActive(true);
                    // Three digits, for example 352 gives 352 / 100 = 3, (352 % 100) / 10 = 5 and
                    // 352 % 10 = 2.
                    scoreValueNum[0].sprite = spriteScene1[scoreValue / 100];
                    scoreValueNum[1].sprite = spriteScene1[(scoreValue % 100) / 10];
                    scoreValueNum[2].sprite = spriteScene1[scoreValue % 10];
                    for (int i = 0; i < scoreValueNum.Length; i++)
                    {
                        // Places the renderers 0.06 apart along x, at -0.066, -0.006 and 0.054 for
                        // indices 0 to 2, with fixed y and z; this runs on every update of a total
                        // of 100 or more.
                        scoreValueNum[i].transform.localPosition = new Vector3(-0.066f + i * 0.06f, 1.18f, 1.01f);
                    }
                }
                break;
            // Cases 2 to 6 repeat case 1 exactly, except that they use the sprite set for their
            // own scene model.
            case 2:
                if (scoreValue < 100)
                {
                    scoreValueNum[0].sprite = spriteScene2[scoreValue / 10];
                    scoreValueNum[1].sprite = spriteScene2[scoreValue % 10];
                }
                else
                {
                    scoreValueNum[2].transform.gameObject.SetActive(true);
                    scoreValueNum[0].sprite = spriteScene2[scoreValue / 100];
                    scoreValueNum[1].sprite = spriteScene2[(scoreValue % 100) / 10];
                    scoreValueNum[2].sprite = spriteScene2[scoreValue % 10];
                    for (int i = 0; i < scoreValueNum.Length; i++)
                    {
                        scoreValueNum[i].transform.localPosition = new Vector3(-0.066f + i * 0.06f, 1.18f, 1.01f);
                    }
                }
                break;
            case 3:
                if (scoreValue < 100)
                {
                    scoreValueNum[0].sprite = spriteScene3[scoreValue / 10];
                    scoreValueNum[1].sprite = spriteScene3[scoreValue % 10];
                }
                else
                {
                    scoreValueNum[2].transform.gameObject.SetActive(true);
                    scoreValueNum[0].sprite = spriteScene3[scoreValue / 100];
                    scoreValueNum[1].sprite = spriteScene3[(scoreValue % 100) / 10];
                    scoreValueNum[2].sprite = spriteScene3[scoreValue % 10];
                    for (int i = 0; i < scoreValueNum.Length; i++)
                    {
                        scoreValueNum[i].transform.localPosition = new Vector3(-0.066f + i * 0.06f, 1.18f, 1.01f);
                    }
                }
                break;
            case 4:
                if (scoreValue < 100)
                {
                    scoreValueNum[0].sprite = spriteScene4[scoreValue / 10];
                    scoreValueNum[1].sprite = spriteScene4[scoreValue % 10];
                }
                else
                {
                    scoreValueNum[2].transform.gameObject.SetActive(true);
                    scoreValueNum[0].sprite = spriteScene4[scoreValue / 100];
                    scoreValueNum[1].sprite = spriteScene4[(scoreValue % 100) / 10];
                    scoreValueNum[2].sprite = spriteScene4[scoreValue % 10];
                    for (int i = 0; i < scoreValueNum.Length; i++)
                    {
                        scoreValueNum[i].transform.localPosition = new Vector3(-0.066f + i * 0.06f, 1.18f, 1.01f);
                    }
                }
                break;
            case 5:
                if (scoreValue < 100)
                {
                    scoreValueNum[0].sprite = spriteScene5[scoreValue / 10];
                    scoreValueNum[1].sprite = spriteScene5[scoreValue % 10];
                }
                else
                {
                    scoreValueNum[2].transform.gameObject.SetActive(true);
                    scoreValueNum[0].sprite = spriteScene5[scoreValue / 100];
                    scoreValueNum[1].sprite = spriteScene5[(scoreValue % 100) / 10];
                    scoreValueNum[2].sprite = spriteScene5[scoreValue % 10];
                    for (int i = 0; i < scoreValueNum.Length; i++)
                    {
                        scoreValueNum[i].transform.localPosition = new Vector3(-0.066f + i * 0.06f, 1.18f, 1.01f);
                    }
                }
                break;
            case 6:
                if (scoreValue < 100)
                {
                    scoreValueNum[0].sprite = spriteScene6[scoreValue / 10];
                    scoreValueNum[1].sprite = spriteScene6[scoreValue % 10];
                }
                else
                {
                    scoreValueNum[2].transform.gameObject.SetActive(true);
                    scoreValueNum[0].sprite = spriteScene6[scoreValue / 100];
                    scoreValueNum[1].sprite = spriteScene6[(scoreValue % 100) / 10];
                    scoreValueNum[2].sprite = spriteScene6[scoreValue % 10];
                    for (int i = 0; i < scoreValueNum.Length; i++)
                    {
                        scoreValueNum[i].transform.localPosition = new Vector3(-0.066f + i * 0.06f, 1.18f, 1.01f);
                    }
                }
                break;
        }
    }
}

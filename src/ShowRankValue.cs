/*
 * Draws two three-digit numbers, fg and score, as digit sprites on UI images. ShowValue picks one
 * sprite per digit from the hundreds, tens and units, then hides leading or all-zero digits. Both
 * values must be set before ShowValue is called, because nothing here calls it.
 */
using UnityEngine;

public class ShowRankValue : MonoBehaviour
{
    public UnityEngine.UI.Image[] fgImage;
    public Sprite[] fgSprite;
    public UnityEngine.UI.Image[] scoreImage;
    public Sprite[] scoreSprite;
    public int fg;
    public int score;

    private void Start()
    {
    }

    public void ShowValue()
    {
        // Digits are split by integer division, so fg 347 picks sprites 3, 4 and 7. The sprite
        // array must have an entry for each digit value.
        fgImage[0].sprite = fgSprite[fg / 100];
        fgImage[1].sprite = fgSprite[fg % 100 / 10];
        fgImage[2].sprite = fgSprite[fg % 10];

        // A value below 100 has no hundreds digit, so that image is hidden. For fg 47, sprites 0,
        // 4 and 7 are set, and the 0 is hidden.
        if (fg < 100)
        {
            fgImage[0].gameObject.SetActive(false);
        }

        if (fg == 0)
        {
            for (int i = 0; i < fgImage.Length; i++)
            {
                fgImage[i].gameObject.SetActive(false);
            }
        }

        // For a score of 0, every image is hidden before the sprites are assigned. The sprites
        // below still get set, but nothing shows.
        if (score == 0)
        {
            for (int i = 0; i < scoreImage.Length; i++)
            {
                scoreImage[i].gameObject.SetActive(false);
            }
        }

        scoreImage[0].sprite = scoreSprite[score / 100];
        scoreImage[1].sprite = scoreSprite[score % 100 / 10];
        scoreImage[2].sprite = scoreSprite[score % 10];

        if (score < 100)
        {
            scoreImage[0].gameObject.SetActive(false);
        }
    }
}

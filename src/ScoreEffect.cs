/*
 * Floating score popup that shows scoreValue as one or two sprite digits, moves up, fades out and
 * then destroys itself. Start reads scoreValue, so it has to be set before the first frame after
 * the popup is spawned.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ScoreEffect : MonoBehaviour
{
    public Image[] image;
    public Sprite[] sprite;

    public int scoreValue;

    private void Start()
    {
        ShowValue();
        // SetUpdate(true) lets the move and fades run even when Time.timeScale is changed; the
        // object is destroyed when the fade of image[2] completes.
        this.transform.DOLocalMoveY(350, 0.5f).SetUpdate(true).OnComplete(() =>
        {
            image[0].DOFade(0, 0.8f).SetUpdate(true);
            image[1].DOFade(0, 0.8f).SetUpdate(true);
            image[2].DOFade(0, 0.8f).SetUpdate(true).OnComplete(() =>
            {
                Destroy(this.gameObject);
            });
        });
    }

    public void ShowValue()
    {
        // Two digits go to image[1] and image[2]; a single digit uses image[1] and hides image[2].
        // image[0] keeps its own sprite.
        if (scoreValue >= 10)
        {
            image[1].sprite = sprite[scoreValue / 10];
            image[2].sprite = sprite[scoreValue % 10];
        }
        else
        {
            image[1].sprite = sprite[scoreValue];
            image[2].gameObject.SetActive(false);
        }
    }
}

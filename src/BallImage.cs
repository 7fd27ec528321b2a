/*
 * Runs one ball tile in a shop: PlayerPrefs key "BallKind" plus ballKind decides whether the tile
 * shows its price or its select frame. Clicking a locked tile buys it if stored gold covers the
 * price; otherwise, when a video is ready, it opens the bonus panel while the "Video" count is
 * below 2 and a video ad after that. Clicking an unlocked tile clears the frame and mark on every
 * tile tagged BallImage and selects this one as PublicData.BallModel. At start, the tile matching
 * the current model runs the click path to show itself selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallImage : MonoBehaviour
{
    public int ballKind;
    public int priceValue;
    public Sprite sprite1;
    public Sprite sprite2;
    public GameObject price;
    public GameObject select;
    public GameObject mark;
    public Sprite[] sprite;
    public GameObject priceNum;
    public ShowGold showGold;
    public SetGoldValuePos setPos;
    public GameObject unLockTip;
    public Sprite[] ballSprite;

    private GameObject[] ballImage;
    private SoundManager soundManager;

    private void Start()
    {
        soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
        ballImage = GameObject.FindGameObjectsWithTag("BallImage");

        if (ballKind == 1)
        {
            // Ball kind 1 is stored as unlocked, so the default ball shows no price.
            PlayerPrefs.SetInt("BallKind1", 1);
        }
        ShowLock();

        if (ballKind == PublicData.BallModel)
        {
            BallClick();
        }
    }

    public void BallClick()
    {
        SoundManager.go.PlaySound(0);
        if (PlayerPrefs.GetInt("BallKind" + ballKind) == 0)
        {
            if (PlayerPrefs.GetInt("Gold") >= priceValue)
            {
                PublicData.AddGold(-priceValue);
                showGold.ShowGoldValue();
                setPos.SetPos();
                PlayerPrefs.SetInt("BallKind" + ballKind, 1);
                ShowUnLockTip();
                // After a purchase the tile swaps its price for the select frame, but the ball is
                // selected only on a later click.
                ShowLock();
            }
            else if (SystemNotify.isVideoReady)
            {
                if (PlayerPrefs.GetInt("Video") < 2)
                {
                    PlayerPrefs.SetInt("Video", PlayerPrefs.GetInt("Video") + 1);
                    ShowBonus.instance.ShowBonusPanel();
                }
                else
                {
                    SystemPorting.openVideoAd();
                }
            }
        }
        else
        {
            foreach (GameObject item in ballImage)
            {
                BallImage itemBallImage = item.GetComponent<BallImage>();
                itemBallImage.select.GetComponent<Image>().sprite = sprite1;
                itemBallImage.mark.SetActive(false);
            }
            PublicData.BallModel = ballKind;
            select.GetComponent<Image>().sprite = sprite2;
            mark.SetActive(true);
        }
    }

    private void ShowLock()
    {
        if (PlayerPrefs.GetInt("BallKind" + ballKind) == 0)
        {
            price.SetActive(true);
            select.SetActive(false);
            ShowPriceValue();
        }
        else
        {
            select.SetActive(true);
            price.SetActive(false);
        }
    }

    private void ShowPriceValue()
    {
        // Prices below 100 get no digit sprites; the two branches differ only in digit count and
        // offsets.
        if (priceValue >= 1000)
        {
            for (int i = 0; i < 4; i++)
            {
                GameObject digit = Instantiate(priceNum);
                digit.transform.SetParent(price.transform);
                digit.transform.localScale = Vector3.one * 0.9f;
                digit.transform.localPosition = new Vector3(-12 + 19 * i, 3, 0);
                // Digit i is priceValue mod 10^(4-i) divided by 10^(3-i): for 1500, i = 1 gives
                // 1500 % 1000 / 100 = 5.
                digit.GetComponent<Image>().sprite = sprite[priceValue % ((int)Mathf.Pow(10, 4 - i)) / ((int)Mathf.Pow(10, 3 - i))];
            }
        }
        else if (priceValue >= 100 && priceValue < 1000)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject digit = Instantiate(priceNum);
                digit.transform.SetParent(price.transform);
                digit.transform.localScale = Vector3.one * 0.9f;
                digit.transform.localPosition = new Vector3(-10 + 19 * i, 5, 0);
                digit.GetComponent<Image>().sprite = sprite[priceValue % ((int)Mathf.Pow(10, 3 - i)) / ((int)Mathf.Pow(10, 2 - i))];
            }
        }
    }

    private void ShowUnLockTip()
    {
        GameObject tip = Instantiate(unLockTip);
        // The tip is placed three parents up and centered there; ballSprite is indexed from 0, so
        // kind 1 uses ballSprite[0].
        tip.transform.SetParent(transform.parent.parent.parent.transform);
        tip.transform.localScale = Vector3.one;
        tip.transform.localPosition = Vector3.zero;
        tip.transform.GetChild(1).GetComponent<Image>().sprite = ballSprite[ballKind - 1];
    }


}

/*
 * Draws the stored "Gold" amount with up to six right-aligned sprite digits and no leading zeros.
 * Start publishes the object as instance, reads the amount, draws it and places the readout
 * through setPos. ShowGoldValue reads PlayerPrefs again on every call, so an outside change to
 * "Gold" shows up on the next call. It finishes by asking SetGoldValuePos.instance to move the
 * readout to fit the new digit count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowGold : MonoBehaviour
{
    /// <summary>
    /// Six digit slots where image[5] is always the ones digit and image[0] is the
    /// hundred-thousands digit; only as many slots as the value has digits are shown.
    /// </summary>
    public Image[] image;
    /// <summary>
    /// Indexed by digit value, so it needs entries for the digits 0 through 9.
    /// </summary>
    public Sprite[] sprite;

    public SetGoldValuePos setPos;

    /// <summary>
    /// Overwritten from PlayerPrefs at the start of each ShowGoldValue, so a value assigned to this
    /// field directly is not what gets drawn.
    /// </summary>
    public int gold;

    public static ShowGold instance;

    private void Start()
    {
        instance = this;
        gold = PlayerPrefs.GetInt("Gold");
        ShowGoldValue();
        setPos.SetPos();
    }

    public void ShowGoldValue()
    {
        gold = PlayerPrefs.GetInt("Gold");
        // A single digit uses only the rightmost slot, so 7 shows as sprite[7] in image[5] with
        // every other slot hidden.
        if(gold < 10)
        {
            image[0].gameObject.SetActive(false);
            image[1].gameObject.SetActive(false);
            image[2].gameObject.SetActive(false);
            image[3].gameObject.SetActive(false);
            image[4].gameObject.SetActive(false);
            image[5].gameObject.SetActive(true);

            image[5].sprite = sprite[gold];
                      
        }else if (gold >= 10 && gold < 100)
        {
            image[0].gameObject.SetActive(false);
            image[1].gameObject.SetActive(false);
            image[2].gameObject.SetActive(false);
            image[3].gameObject.SetActive(false);
            image[4].gameObject.SetActive(true);
            image[5].gameObject.SetActive(true);

            // Two digits: 42 gives 42 / 10 = 4 in image[4] and 42 % 10 = 2 in image[5].
            image[4].sprite = sprite[gold / 10];
            image[5].sprite = sprite[gold % 10];
        }else if (gold >= 100 && gold < 1000)
        {
            image[0].gameObject.SetActive(false);
            image[1].gameObject.SetActive(false);
            image[2].gameObject.SetActive(false);
            image[3].gameObject.SetActive(true);
            image[4].gameObject.SetActive(true);
            image[5].gameObject.SetActive(true);

            image[3].sprite = sprite[gold / 100];
            image[4].sprite = sprite[gold % 100 / 10];
            image[5].sprite = sprite[gold % 10];
        }else if (gold >= 1000 && gold < 10000)
        {
            image[0].gameObject.SetActive(false);
            image[1].gameObject.SetActive(false);
            image[2].gameObject.SetActive(true);
            image[3].gameObject.SetActive(true);
            image[4].gameObject.SetActive(true);
            image[5].gameObject.SetActive(true);

            // Four digits: 4321 gives 4 in image[2], 4321 % 1000 / 100 = 3 in image[3], 4321 % 100
            // / 10 = 2 in image[4] and 1 in image[5], with image[0] and image[1] hidden.
            image[2].sprite = sprite[gold / 1000];
            image[3].sprite = sprite[gold % 1000 / 100];
            image[4].sprite = sprite[gold % 100 / 10];
            image[5].sprite = sprite[gold % 10];
        }
        else if (gold >= 10000 && gold < 100000)
        {
            image[0].gameObject.SetActive(false);
            image[1].gameObject.SetActive(true);
            image[2].gameObject.SetActive(true);
            image[3].gameObject.SetActive(true);
            image[4].gameObject.SetActive(true);
            image[5].gameObject.SetActive(true);

            image[1].sprite = sprite[gold / 10000];
            image[2].sprite = sprite[gold % 10000 / 1000];
            image[3].sprite = sprite[gold % 1000 / 100];
            image[4].sprite = sprite[gold % 100 / 10];
            image[5].sprite = sprite[gold % 10];
        }
        else if (gold >= 100000 && gold < 1000000)
        {
            // Six digits use every slot; from 1,000,000 up no branch matches and the slots keep
            // what they last showed.
            image[0].gameObject.SetActive(true);
            image[1].gameObject.SetActive(true);
            image[2].gameObject.SetActive(true);
            image[3].gameObject.SetActive(true);
            image[4].gameObject.SetActive(true);
            image[5].gameObject.SetActive(true);

            image[0].sprite = sprite[gold / 100000];
            image[1].sprite = sprite[gold % 100000 / 10000];
            image[2].sprite = sprite[gold % 10000 / 1000];
            image[3].sprite = sprite[gold % 1000 / 100];
            image[4].sprite = sprite[gold % 100 / 10];
            image[5].sprite = sprite[gold % 10];
        }
        // Depends on SetGoldValuePos.instance having been set in that object's Awake; this
        // repositions the readout after the number of shown digits may have changed.
        SetGoldValuePos.instance.SetPos();
    }
}

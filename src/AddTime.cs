/*
 * Charges gold for a time option picked by toggles and sets the timer to it, then hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddTime : MonoBehaviour
{
    public GameObject addTime;
    public Timer timer;
    public Toggle[] toggle;

    private void Start()
    {

    }

    public void YesBut()
    {
        // Only the first checked toggle counts: 300, 400 or 500 gold buy 10, 15 or 20.
        if (toggle[0].isOn)
        {
            PublicData.AddGold(-300);
            timer.timerTime = 10;
        }
        else if (toggle[1].isOn)
        {
            PublicData.AddGold(-400);
            timer.timerTime = 15;
        }
        else if (toggle[2].isOn)
        {
            PublicData.AddGold(-500);
            timer.timerTime = 20;
        }
        addTime.SetActive(false);
    }
}

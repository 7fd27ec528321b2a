/*
 * Runs a seven-day login reward streak kept in PlayerPrefs. On Start, LogInNormal updates the
 * stored year, day and streak index "Daily" (0 to 6, meaning slots 1 to 7) before ShowDailyPanle
 * reads that index, so the order of those two calls matters. If the current slot's claimed flag
 * ("Daily1" to "Daily7") is still 0, the popup opens, tiles up to the current one get the shared
 * sprite, and the current tile pulses with a Button attached. Clicking it calls Click, which sets
 * the flag, shows goldGet and schedules Hide; Hide shrinks the popup away and then calls
 * SceneSelect.instance.ShowTip.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class DailyLogIn : MonoBehaviour
{

    /// <summary>
    /// Root object of the reward popup. ShowDailyPanle activates it only when the current slot is
    /// unclaimed, and Hide deactivates it.
    /// </summary>
    public GameObject dailyPanel;
    /// <summary>
    /// Background whose scale ShowDailyPanle animates in and Hide animates down to zero.
    /// </summary>
    public GameObject dailyBg;
    /// <summary>
    /// Click shows this when a reward is claimed. Hide checks activeSelf to decide whether to
    /// shrink it before the background.
    /// </summary>
    public GameObject goldGet;
    /// <summary>
    /// Reward tiles, where index n-1 belongs to slot n. ShowDailyPanle and Click index up to 6, so
    /// the array needs at least seven entries.
    /// </summary>
    public Image[] image;
    /// <summary>
    /// Sprite put on every tile up to and including the current slot.
    /// </summary>
    public Sprite sprite;
    /// <summary>
    /// Pulse tween of the current tile, kept so Click can stop it.
    /// </summary>
    Tweener ani;

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a Year of 0 means no login has been
        // recorded yet. The first launch starts with 200 Gold; later launches leave Gold alone.
        if (PlayerPrefs.GetInt ("Year") == 0) {
			PlayerPrefs.SetInt("Gold", 200);
		}
        // The streak must be updated before the panel reads Daily, otherwise the previous day's
        // slot would be shown.
        LogInNormal();
        ShowDailyPanle();
    }

    /// <summary>
    /// Alternative login update that also stores hour, minute and second. A new year resets Day to
    /// 0, so any day in the new year counts as a gap. On a new day it first clears Daily and all
    /// flags if more than one day has passed. It then records the current time and advances Daily
    /// by one, setting it back to 0 once it has reached 7. The branch where all three stored parts
    /// equal the clock also sets SpinChance to 3.
    /// </summary>
    void LogInAccurate()
    {
        if (PlayerPrefs.GetInt("Year") < DateTime.Now.Year)
        {
            PlayerPrefs.SetInt("Year", DateTime.Now.Year);
            PlayerPrefs.SetInt("Day", 0);
        }

        if (PlayerPrefs.GetInt("Day") < DateTime.Now.DayOfYear)
        {
            if (PlayerPrefs.GetInt("Day") < DateTime.Now.DayOfYear - 1)
            {
                PlayerPrefs.SetInt("Daily", 0);
                PlayerPrefs.SetInt("Daily1", 0);
                PlayerPrefs.SetInt("Daily2", 0);
                PlayerPrefs.SetInt("Daily3", 0);
                PlayerPrefs.SetInt("Daily4", 0);
                PlayerPrefs.SetInt("Daily5", 0);
                PlayerPrefs.SetInt("Daily6", 0);
                PlayerPrefs.SetInt("Daily7", 0);
            }
            // Hour, Minute and Second are written from the clock here, so the comparisons below
            // read back these same values. The equality branches are taken unless the clock moves
            // on between the write and the read.
            PlayerPrefs.SetInt("Day", DateTime.Now.DayOfYear);
            PlayerPrefs.SetInt("Hour", DateTime.Now.Hour);
            PlayerPrefs.SetInt("Minute", DateTime.Now.Minute);
            PlayerPrefs.SetInt("Second", DateTime.Now.Second);

            if (PlayerPrefs.GetInt("Hour") == DateTime.Now.Hour)
            {
                PlayerPrefs.SetInt("Hour", DateTime.Now.Hour);
                if (PlayerPrefs.GetInt("Minute") == DateTime.Now.Minute)
                {
                    PlayerPrefs.SetInt("Minute", DateTime.Now.Minute);
                    if (PlayerPrefs.GetInt("Second") == DateTime.Now.Second)
                    {
                        PlayerPrefs.SetInt("Second", DateTime.Now.Second);
                        if (PlayerPrefs.GetInt("Daily") < 7)
                        {
                            PlayerPrefs.SetInt("Daily", PlayerPrefs.GetInt("Daily") + 1);
                            PlayerPrefs.SetInt("SpinChance", 3);
                        }
                        else
                            PlayerPrefs.SetInt("Daily", 0);
                    }
                    else if (PlayerPrefs.GetInt("Second") < DateTime.Now.Second)
                    {
                        PlayerPrefs.SetInt("Second", DateTime.Now.Second);
                        if (PlayerPrefs.GetInt("Daily") < 7)
                            PlayerPrefs.SetInt("Daily", PlayerPrefs.GetInt("Daily") + 1);
                        else
                            PlayerPrefs.SetInt("Daily", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Minute") < DateTime.Now.Minute)
                {
                    PlayerPrefs.SetInt("Minute", DateTime.Now.Minute);
                    PlayerPrefs.SetInt("Second", DateTime.Now.Second);
                    if (PlayerPrefs.GetInt("Daily") < 7)
                        PlayerPrefs.SetInt("Daily", PlayerPrefs.GetInt("Daily") + 1);
                    else
                        PlayerPrefs.SetInt("Daily", 0);
                }
            }
            else if (PlayerPrefs.GetInt("Hour") < DateTime.Now.Hour)
            {
                PlayerPrefs.SetInt("Hour", DateTime.Now.Hour);
                PlayerPrefs.SetInt("Minute", DateTime.Now.Minute);
                PlayerPrefs.SetInt("Second", DateTime.Now.Second);
                if (PlayerPrefs.GetInt("Daily") < 7)
                    PlayerPrefs.SetInt("Daily", PlayerPrefs.GetInt("Daily") + 1);
                else
                    PlayerPrefs.SetInt("Daily", 0);
            }
        }
    }

    /// <summary>
    /// Streak update used by Start. It compares the stored year and day of year with DateTime.Now,
    /// then either advances Daily by one or restarts it. Nothing changes when the stored day is
    /// today or later.
    /// </summary>
    void LogInNormal()
    {
        // On the first launch, or the first launch in a new year, the stored day becomes today.
        // The block below is therefore skipped for this run, and Daily and the claimed flags keep
        // their values. Example: a stored Year of 0 on first launch sets Year and Day to today and
        // leaves Daily at 0, which shows slot 1.
        if (PlayerPrefs.GetInt("Year") < DateTime.Now.Year)
        {
            PlayerPrefs.SetInt("Year", DateTime.Now.Year);
            PlayerPrefs.SetInt("Day", DateTime.Now.DayOfYear);
        }

        // Only a later day of the same year reaches the streak logic. Opening the game twice on
        // one day keeps the same slot and its claimed flag.
        if (PlayerPrefs.GetInt("Day") < DateTime.Now.DayOfYear)
        {
            // Playing on the day right after the stored day extends the streak; for example, a
            // stored day of 120 with today at 121 increments "Daily". After slot 7 it wraps below.
            if (PlayerPrefs.GetInt("Day") == DateTime.Now.DayOfYear - 1 && PlayerPrefs.GetInt("Daily") < 6)
            {
                PlayerPrefs.SetInt("Day", DateTime.Now.DayOfYear);
                PlayerPrefs.SetInt("Daily", PlayerPrefs.GetInt("Daily") + 1);
            }
            else
            {
                // Any longer gap, or a day after slot 7, restarts the streak at slot 1 and clears
                // all claimed flags.
                PlayerPrefs.SetInt("Day", DateTime.Now.DayOfYear);
                PlayerPrefs.SetInt("Daily", 0);
                PlayerPrefs.SetInt("Daily1", 0);
                PlayerPrefs.SetInt("Daily2", 0);
                PlayerPrefs.SetInt("Daily3", 0);
                PlayerPrefs.SetInt("Daily4", 0);
                PlayerPrefs.SetInt("Daily5", 0);
                PlayerPrefs.SetInt("Daily6", 0);
                PlayerPrefs.SetInt("Daily7", 0);
            }
        }
    }

    /// <summary>
    /// Opens the popup for slot Daily+1 if that slot is unclaimed. For Daily 2 the slot is 3, so
    /// tiles 0 to 2 get the sprite and tile 2 pulses. If the slot's flag is already 1, or Daily is
    /// outside 0 to 6, nothing is shown.
    /// </summary>
    void ShowDailyPanle()
    {
        switch (PlayerPrefs.GetInt("Daily") + 1)
        {
            case 1:
                if (PlayerPrefs.GetInt("Daily1") == 0)
                {
                    dailyPanel.SetActive(true);
                    // The background grows to full size over 0.5 s, then settles at 0.9 over 0.2
                    // s.
                    dailyBg.transform.DOScale(Vector3.one * 1.0f, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        dailyBg.transform.DOScale(Vector3.one * 0.9f, 0.2f).SetEase(Ease.Linear);
                    });
                    image[0].sprite = sprite;
                    // Pulses the current tile toward scale 1.05 and back. 100 yoyo loops of 0.5 s
                    // last 50 s unless Click kills the tween first.
                    ani = image[0].transform.DOScale(Vector3.one * 1.05f, 0.5f).SetEase(Ease.Linear).SetLoops(100, LoopType.Yoyo);
                    // The current tile gets a Button added at runtime, wired to Click.
                    image[0].gameObject.AddComponent<Button>().onClick.AddListener(() =>
                    {
                        Click();
                    });
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("Daily2") == 0)
                {
                    dailyPanel.SetActive(true);
                    dailyBg.transform.DOScale(Vector3.one * 1.0f, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        dailyBg.transform.DOScale(Vector3.one * 0.9f, 0.2f).SetEase(Ease.Linear);
                    });
                    image[0].sprite = sprite;
                    image[1].sprite = sprite;
                    ani = image[1].transform.DOScale(Vector3.one * 1.05f, 0.5f).SetEase(Ease.Linear).SetLoops(100, LoopType.Yoyo);
                    image[1].gameObject.AddComponent<Button>().onClick.AddListener(() =>
                    {
                        Click();
                    });
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Daily3") == 0)
                {
                    dailyPanel.SetActive(true);
                    dailyBg.transform.DOScale(Vector3.one * 1.0f, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        dailyBg.transform.DOScale(Vector3.one * 0.9f, 0.2f).SetEase(Ease.Linear);
                    });
                    image[0].sprite = sprite;
                    image[1].sprite = sprite;
                    image[2].sprite = sprite;
                    ani = image[2].transform.DOScale(Vector3.one * 1.05f, 0.5f).SetEase(Ease.Linear).SetLoops(100, LoopType.Yoyo);
                    image[2].gameObject.AddComponent<Button>().onClick.AddListener(() =>
                    {
                        Click();
                    });
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("Daily4") == 0)
                {
                    dailyPanel.SetActive(true);
                    dailyBg.transform.DOScale(Vector3.one * 1.0f, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        dailyBg.transform.DOScale(Vector3.one * 0.9f, 0.2f).SetEase(Ease.Linear);
                    });
                    image[0].sprite = sprite;
                    image[1].sprite = sprite;
                    image[2].sprite = sprite;
                    image[3].sprite = sprite;
                    ani = image[3].transform.DOScale(Vector3.one * 1.05f, 0.5f).SetEase(Ease.Linear).SetLoops(100, LoopType.Yoyo);
                    image[3].gameObject.AddComponent<Button>().onClick.AddListener(() =>
                    {
                        Click();
                    });
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("Daily5") == 0)
                {
                    dailyPanel.SetActive(true);
                    dailyBg.transform.DOScale(Vector3.one * 1.0f, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        dailyBg.transform.DOScale(Vector3.one * 0.9f, 0.2f).SetEase(Ease.Linear);
                    });
                    image[0].sprite = sprite;
                    image[1].sprite = sprite;
                    image[2].sprite = sprite;
                    image[3].sprite = sprite;
                    image[4].sprite = sprite;
                    ani = image[4].transform.DOScale(Vector3.one * 1.05f, 0.5f).SetEase(Ease.Linear).SetLoops(100, LoopType.Yoyo);
                    image[4].gameObject.AddComponent<Button>().onClick.AddListener(() =>
                    {
                        Click();
                    });
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("Daily6") == 0)
                {
                    dailyPanel.SetActive(true);
                    dailyBg.transform.DOScale(Vector3.one * 1.0f, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        dailyBg.transform.DOScale(Vector3.one * 0.9f, 0.2f).SetEase(Ease.Linear);
                    });
                    image[0].sprite = sprite;
                    image[1].sprite = sprite;
                    image[2].sprite = sprite;
                    image[3].sprite = sprite;
                    image[4].sprite = sprite;
                    image[5].sprite = sprite;
                    ani = image[5].transform.DOScale(Vector3.one * 1.05f, 0.5f).SetEase(Ease.Linear).SetLoops(100, LoopType.Yoyo);
                    image[5].gameObject.AddComponent<Button>().onClick.AddListener(() =>
                    {
                        Click();
                    });
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("Daily7") == 0)
                {
                    dailyPanel.SetActive(true);
                    dailyBg.transform.DOScale(Vector3.one * 1.0f, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        dailyBg.transform.DOScale(Vector3.one * 0.9f, 0.2f).SetEase(Ease.Linear);
                    });
                    image[0].sprite = sprite;
                    image[1].sprite = sprite;
                    image[2].sprite = sprite;
                    image[3].sprite = sprite;
                    image[4].sprite = sprite;
                    image[5].sprite = sprite;
                    image[6].sprite = sprite;
                    ani = image[6].transform.DOScale(Vector3.one * 1.05f, 0.5f).SetEase(Ease.Linear).SetLoops(100, LoopType.Yoyo);
                    image[6].gameObject.AddComponent<Button>().onClick.AddListener(() =>
                    {
                        Click();
                    });
                }
                break;
        }
    }

    /// <summary>
    /// Claims the current slot: sets its flag to 1 in PlayerPrefs so ShowDailyPanle will not open
    /// for it again, shows goldGet and stops the pulse. If the slot is already claimed, nothing
    /// changes, but Hide is still scheduled.
    /// </summary>
    public void Click()
    {
        switch (PlayerPrefs.GetInt("Daily") + 1)
        {
            case 1:
                if (PlayerPrefs.GetInt("Daily1") == 0)
                {
                    PlayerPrefs.SetInt("Daily1", 1);
                    goldGet.SetActive(true);
                    // Kill(false) stops the tween where it is without completing it, so the scale
                    // is first reset to 1 by hand.
                    image[0].transform.localScale = Vector3.one;
                    ani.Kill(false);
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("Daily2") == 0)
                {
                    PlayerPrefs.SetInt("Daily2", 1);
                    goldGet.SetActive(true);
                    image[1].transform.localScale = Vector3.one;
                    ani.Kill(false);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Daily3") == 0)
                {
                    PlayerPrefs.SetInt("Daily3", 1);
                    goldGet.SetActive(true);
                    image[2].transform.localScale = Vector3.one;
                    ani.Kill(false);
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("Daily4") == 0)
                {
                    PlayerPrefs.SetInt("Daily4", 1);
                    goldGet.SetActive(true);
                    image[3].transform.localScale = Vector3.one;
                    ani.Kill(false);
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("Daily5") == 0)
                {
                    PlayerPrefs.SetInt("Daily5", 1);
                    goldGet.SetActive(true);
                    image[4].transform.localScale = Vector3.one;
                    ani.Kill(false);
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("Daily6") == 0)
                {
                    PlayerPrefs.SetInt("Daily6", 1);
                    goldGet.SetActive(true);
                    image[5].transform.localScale = Vector3.one;
                    ani.Kill(false);
                }
                break;
            case 7:
                if (PlayerPrefs.GetInt("Daily7") == 0)
                {
                    PlayerPrefs.SetInt("Daily7", 1);
                    goldGet.SetActive(true);
                    image[6].transform.localScale = Vector3.one;
                    ani.Kill(false);
                }
                break;
        }
        // Hide runs 3 s later whichever case ran; each further click schedules another Hide call.
        Invoke("Hide", 3f);
    }

    /// <summary>
    /// Closes the popup. If goldGet is showing, it shrinks to zero first; then the background
    /// shrinks over 0.3 s. The panel is deactivated and SceneSelect.instance.ShowTip is called only
    /// after those tweens finish.
    /// </summary>
    public void Hide()
    {
        if (goldGet.activeSelf)
        {
            goldGet.transform.DOScale(Vector3.zero, 0.3f).OnComplete(() =>
            {
                dailyBg.transform.DOScale(Vector3.zero, 0.3f).OnComplete(() =>
                {
                    dailyPanel.SetActive(false);
                    SceneSelect.instance.ShowTip();
                });
            });
        }
        else
        {
            // Without goldGet, the background tween alone closes the panel.
            dailyBg.transform.DOScale(Vector3.zero, 0.3f).OnComplete(() =>
            {
                dailyPanel.SetActive(false);
                SceneSelect.instance.ShowTip();
            });
        }
    }
}

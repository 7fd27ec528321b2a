/*
 * Sets up a level from the play mode and saved progress, pushes the values into the HUD
 * components, then checks the end condition every frame. Mode 1 ends on time, mode 2 ends on
 * lives, and mode 3 compares score with target when time runs out. A short mode-3 score can offer
 * more time instead of failing when at least 500 gold is saved. End panels freeze the game through
 * Time.timeScale.
 */
using DG.Tweening;
using UnityEngine;

public class ValueManager : MonoBehaviour
{
    public GameObject target;
    public GameObject timer;
    public GameObject life;
    public GameObject score;
    public GameObject stage;

    private int targetValue;
    private int timerValue;
    private int rultiplierValue;
    private int lifeValue;
    private int scoreValue;
    private int stageValue;

    public GameObject passChallenge;
    public GameObject fail;
    public GameObject passNormal;
    public GameObject addTime;

    // Use this for initialization
    void Start()
    {
        // A previous end panel may have left timeScale at 0, so it is reset here.
        Time.timeScale = 1;
        targetValue = 10;
        if (PublicData.PlayModel == 3)
        {
            // Mode 3 timer per stage: stages 1 to 7 use a fixed table. After that, every third
            // stage starting at 8 gets 40 seconds and the rest get 20. Stage 11 gives (11-8)%3 =
            // 0, so 40; stage 10 gives 2, so 20. Other modes get 60.
            switch (PlayerPrefs.GetInt("Stage") + 1)
            {
                case 1:
                    timerValue = 45;
                    break;
                case 2:
                    timerValue = 50;
                    break;
                case 3:
                    timerValue = 45;
                    break;
                case 4:
                    timerValue = 40;
                    break;
                case 5:
                    timerValue = 35;
                    break;
                case 6:
                    timerValue = 30;
                    break;
                case 7:
                    timerValue = 25;
                    break;
                default:
                    if ((PlayerPrefs.GetInt("Stage") + 1 - 8) % 3 == 0)
                    {
                        timerValue = 40;
                    }
                    else
                    {
                        timerValue = 20;
                    }
                    break;
            }
        }
        else
        {
            timerValue = 60;
        }
        if (PublicData.PlayModel == 3)
        {
            // Mode 3 target: stages 1 to 8 use a table, and later stages add 50 per stage beyond
            // saved stage 7. Saved stage 9 (stage 10) gives 280 + 2*50 = 380. On every third
            // stage, a bonus of 50 * ((stage-8) % 8 / 3) is added: saved stage 10 gives 280 + 150
            // + 50 = 480.
            switch (PlayerPrefs.GetInt("Stage") + 1)
            {
                case 1:
                    targetValue = 20;
                    break;
                case 2:
                    targetValue = 50;
                    break;
                case 3:
                    targetValue = 90;
                    break;
                case 4:
                    targetValue = 140;
                    break;
                case 5:
                    targetValue = 180;
                    break;
                case 6:
                    targetValue = 220;
                    break;
                case 7:
                    targetValue = 250;
                    break;
                case 8:
                    targetValue = 280;
                    break;
                default:
                    if ((PlayerPrefs.GetInt("Stage") + 1 - 8) % 3 == 0)
                    {
                        targetValue = 280 + (PlayerPrefs.GetInt("Stage") - 7) * 50 + (50 * ((PlayerPrefs.GetInt("Stage") + 1 - 8) % 8 / 3));
                    }
                    else
                    {
                        targetValue = 280 + (PlayerPrefs.GetInt("Stage") - 7) * 50;
                    }
                    break;
            }
            // Capped at 999 because Target draws at most three digits.
            if (targetValue > 999)
            {
                targetValue = 999;
            }
        }
        rultiplierValue = 2;
        lifeValue = 5;
        // The score carries over from the saved "Score" except on the first stage, where it starts
        // at 0.
        if (PlayerPrefs.GetInt("Stage") == 0)
        {
            scoreValue = 0;
        }
        else
        {
            scoreValue = PlayerPrefs.GetInt("Score");
        }
        stageValue = PlayerPrefs.GetInt("Stage") + 1;
        SetValue();
    }

    void Update()
    {
        PassJudge();
    }

    void SetValue()
    {
        // Writes each value into its display component. Target, Stage and Timer draw only in their
        // own Start, so these values must land before those run.
        target.GetComponent<Target>().target = targetValue;
        timer.GetComponent<Timer>().timerTime = timerValue;
        Rultiplier.rultiplier = rultiplierValue;
        life.GetComponent<Life>().lifeValue = lifeValue;
        score.GetComponent<Score>().scoreValue = scoreValue;
        stage.GetComponent<Stage>().stage = stageValue;
    }

    void PassJudge()
    {
        // Runs every frame, so once a condition holds, the matching Invoke is scheduled again on
        // each frame until timeScale 0 stops Update.
        if (PublicData.PlayModel == 1)
        {
            if (timer.GetComponent<Timer>().timerTime <= 0)
            {
                Invoke("PassNormal", 1);
            }
        }
        else if (PublicData.PlayModel == 2)
        {
            if (life.GetComponent<Life>().lifeValue <= 0)
            {
                Invoke("PassNormal", 1);
            }
        }
        else if (PublicData.PlayModel == 3)
        {
            if (timer.GetComponent<Timer>().timerTime <= 0)
            {
                if (score.GetComponent<Score>().scoreValue >= target.GetComponent<Target>().target)
                {
                    Invoke("PassChallenge", 1);
                }
                else
                {
                    // With 500 or more gold, the add-time panel opens instead of the fail panel.
                    // This check reads the saved "Gold" pref and does not change it.
                    if (PlayerPrefs.GetInt("Gold") >= 500)
                    {
                        AddTime();
                    }
                    else
                    {
                        Invoke("FailChallenge", 1);
                    }
                }
            }
        }
    }

    void PassNormal()
    {
        passNormal.SetActive(true);
        // A timeScale of 0 stops time-driven updates such as Timer's countdown.
        Time.timeScale = 0;
    }

    void PassChallenge()
    {
        passChallenge.SetActive(true);
        Time.timeScale = 0;
    }

    public void FailChallenge()
    {
        fail.SetActive(true);
        Time.timeScale = 0;
    }

    void AddTime()
    {
        addTime.SetActive(true);
        // SetUpdate(true) lets this scale tween run even while timeScale is 0.
        addTime.transform.DOScale(Vector3.one * 1.4f, 0.3f).SetEase(Ease.Linear).SetUpdate(true);
    }
}

/*
 * Counts a level timer down in whole seconds while the static isStart flag is true. It redraws two
 * digit sprites on each tick and plays warning and end sounds. When fewer than 20 seconds remain,
 * it sets PointTrigger.canMove once. ValueManager writes the starting timerTime, and other code
 * must set isStart.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    public SpriteRenderer[] timerValue;
    public Sprite[] spriteScene1;
    public Sprite[] spriteScene2;
    public Sprite[] spriteScene3;
    public Sprite[] spriteScene4;
    public Sprite[] spriteScene5;
    public Sprite[] spriteScene6;
    public int timerTime;
    float timer = 0;

    SoundManager soundManager;

    bool canFrameMove;

    public static bool isStart = false;

    bool inTimeEnd = false;

    // Use this for initialization
    void Start()
    {
        // Resets the static flag on each scene load, so the countdown waits until something sets
        // isStart again.
        isStart = false;
        canFrameMove = false;
        soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
        ShowTimeValue();
    }

    // Update is called once per frame
    void Update()
    {
        if (isStart)
        {
            // Time is accumulated until a full second passes. The reset to 0 drops any overshoot,
            // so each tick lasts at least one second.
            timer += Time.deltaTime;
            if (timer >= 1)
            {
                timer = 0;
                if (timerTime > 0)
                {
                    timerTime--;
                    ShowTimeValue();
                }
                // Sound 5 plays on each of the ticks at 5, 4, 3, 2 and 1. When time reaches 0,
                // inTimeEnd makes sound 8 play only once, even though this branch runs on every
                // later tick.
                if (timerTime <= 5 && timerTime > 0)
                {
                    SoundManager.go.PlaySound(5);
                }
                else if (timerTime <= 0)
                {
                    if (!inTimeEnd)
                    {
                        inTimeEnd = true;
                        SoundManager.go.PlaySound(8);
                    }
                }
            }
            // Checked every frame, not just on ticks. canFrameMove makes the flag set happen once;
            // with a 60-second start, it fires when the count reaches 19.
            if (timerTime < 20 && !canFrameMove)
            {
                canFrameMove = true;
                PointTrigger.canMove = true;
            }
        }
    }

    void ShowTimeValue()
    {
        // Two-digit display: 45 shows sprites 4 and 5. Values of 100 or more would need a tens
        // index of 10 or more.
        switch (PublicData.SceneModel)
        {
            case 1:
                timerValue[0].sprite = spriteScene1[timerTime / 10];
                timerValue[1].sprite = spriteScene1[timerTime % 10];
                break;
            case 2:
                timerValue[0].sprite = spriteScene2[timerTime / 10];
                timerValue[1].sprite = spriteScene2[timerTime % 10];
                break;
            case 3:
                timerValue[0].sprite = spriteScene3[timerTime / 10];
                timerValue[1].sprite = spriteScene3[timerTime % 10];
                break;
            case 4:
                timerValue[0].sprite = spriteScene4[timerTime / 10];
                timerValue[1].sprite = spriteScene4[timerTime % 10];
                break;
            case 5:
                timerValue[0].sprite = spriteScene5[timerTime / 10];
                timerValue[1].sprite = spriteScene5[timerTime % 10];
                break;
            case 6:
                timerValue[0].sprite = spriteScene6[timerTime / 10];
                timerValue[1].sprite = spriteScene6[timerTime % 10];
                break;
            default:
                break;
        }
    }
}

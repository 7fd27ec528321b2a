/*
 * Drives a horizontal picker of six scene cards placed 500 units apart, moved by swipes, with the
 * centred card enlarged and lit. Start restores the saved choice from PublicData.SceneModel, snaps
 * the row to it and builds the lock overlays from the PlayerPrefs keys Scene1 to Scene6. Update
 * turns a drag of more than 30 pixels into a one-step change of index. SceneClick, fired by
 * tapping the centred card, either buys a locked scene with gold, offers a bonus panel or video
 * ad, or stores the choice and loads level 2. index, the lock objects' active state and the mark
 * objects are the shared state these methods read and write.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SceneSelect : MonoBehaviour
{
    /// <summary>
    /// Every per-scene array is indexed 0 to 5 and read at index - 1, so each needs at least six
    /// entries in the same scene order.
    /// </summary>
    public GameObject[] scene; //場景
    public GameObject[] sceneLock; //場景鎖
    public GameObject[] mark; //場景標記
    public GameObject[] light; //場景亮光
    public GameObject[] price; //場景價錢
    public ShowGold showGold;
    public SetGoldValuePos setPos;

    /// <summary>
    /// One-based position of the centred card, kept between 1 and 6 by Update; the row's local x is
    /// (index - 1) * -500.
    /// </summary>
    private int index = 1; //場景的Index
    private bool[] isLock;

    private bool isTouchIn;
    /// <summary>
    /// Pointer position at the last press; Update zeroes it after a swipe, and SceneClick compares
    /// it with the current position to tell a tap from a drag.
    /// </summary>
    private Vector3 pos1;
    private Vector3 pos2;

    public GameObject tipPanel;

    /// <summary>
    /// Set in Awake, so it refers to the most recently awoken instance.
    /// </summary>
    public static SceneSelect instance;

    void Awake()
    {
        instance = this;
    }

    void Start() {
        // Scene 1 is written as unlocked on every start, so its lock never shows and case 1 of
        // SceneClick needs no purchase branch.
        PlayerPrefs.SetInt("Scene1", 1);
        // PublicData.SceneModel must be 1 to 6 here, or mark[index - 1] is out of range.
        index = PublicData.SceneModel;
        // Zero duration snaps the row into place with no slide; for index 3 it sits at x = -1000.
        transform.DOLocalMoveX((index - 1) * -500, 0);

        for (int i = 0; i < mark.Length; i++)
        {
            mark[i].SetActive(false);
        }
        // Only the saved scene keeps its mark, which SceneClick later reads to know the current
        // choice.
        mark[index - 1].SetActive(true);
        
        ShowSelect();
        // ShowLock must run before any tap, because SceneClick decides whether a scene is locked
        // from sceneLock[i].activeSelf.
        ShowLock();
    }
	
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            pos1 = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0)) {
            pos2 = Input.mousePosition;
            // Pressing at x = 400 and releasing at x = 350 gives 400 > 380, a leftward swipe that
            // moves to the next card; drags of 30 pixels or less change nothing.
            if (pos1.x > pos2.x + 30)
            {
                // At the last card a further swipe does nothing, but the positions are still
                // cleared.
                if (index < 6)
                {
                    index++;
                    transform.DOLocalMoveX((index - 1) * -500, 0.5f);
                    ShowSelect();
                }
                // Zeroing the press position makes the tap test in SceneClick fail for the release
                // that ended this swipe, unless the pointer is exactly at the origin.
                pos1 = Vector3.zero;
                pos2 = Vector3.zero;
            }
            else if(pos1.x +30< pos2.x)
            {
                if (index > 1)
                {
                    index--;
                    transform.DOLocalMoveX((index - 1) * -500, 0.5f);
                    ShowSelect();
                }
                pos1 = Vector3.zero;
                pos2 = Vector3.zero;
            }
        }
	}

    public void ShowSelect()
    {
        // Every card first shrinks to 0.9 and loses its light over 0.5 seconds, then the switch
        // enlarges and lights only card index - 1; an index outside 1 to 6 leaves every card
        // shrunk.
        for (int i = 0; i < scene.Length; i++)
        {
            scene[i].transform.DOScale(Vector3.one * 0.9f, 0.5f);
            light[i].SetActive(false);
        }
        switch (index)
        {
            case 1:
                scene[0].transform.DOScale(Vector3.one * 1f, 0.5f);
                light[0].SetActive(true);
                break;
            case 2:
                scene[1].transform.DOScale(Vector3.one * 1f, 0.5f);
                light[1].SetActive(true);
                break;
            case 3:
                scene[2].transform.DOScale(Vector3.one * 1f, 0.5f);
                light[2].SetActive(true);
                break;
            case 4:
                scene[3].transform.DOScale(Vector3.one * 1f, 0.5f);
                light[3].SetActive(true);
                break;
            case 5:
                scene[4].transform.DOScale(Vector3.one * 1f, 0.5f);
                light[4].SetActive(true);
                break;
            case 6:
                scene[5].transform.DOScale(Vector3.one * 1f, 0.5f);
                light[5].SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Acts only on an exact tap: the current pointer position must equal the position recorded at
    /// press, so a drag released over the card is ignored.
    /// </summary>
    public void SceneClick() {
        if (pos1 == Input.mousePosition)
        {
            SoundManager.go.PlaySound(0);
            switch (index)
            {
                case 1:
                    // Scene 1 is always unlocked, so this case only moves the mark when needed and
                    // starts play.
                    if (!mark[0].activeSelf)
                    {
                        for (int i = 0; i < mark.Length; i++)
                        {
                            mark[i].SetActive(false);
                        }
                        mark[0].SetActive(true);
                        PublicData.SceneModel = 1;
                        Play();
                    }
                    else {
                        Play();
                    }
                    break;
                case 2:
                    // A locked scene is bought rather than played: with enough gold it is charged,
                    // the gold display and its position are refreshed, Scene2 is saved as 1 and
                    // ShowLock hides the lock, so the player must tap again to play. Each later
                    // case repeats this with its own key, threshold and cost.
                    if (sceneLock[1].activeSelf)
                    {
                        // Here the saved balance must be at least 1000 and 500 is deducted; scenes
                        // 3 to 6 raise both figures by 500 per step.
                        if (PlayerPrefs.GetInt("Gold") >= 1000)
                        {
                            PublicData.AddGold(-500);
                            showGold.ShowGoldValue();
                            setPos.SetPos();
                            PlayerPrefs.SetInt("Scene2", 1);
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
                    else if (!mark[1].activeSelf)
                    {
                        for (int i = 0; i < mark.Length; i++)
                        {
                            mark[i].SetActive(false);
                        }
                        mark[1].SetActive(true);
                        PublicData.SceneModel = 2;
                        Play();
                    }
                    else
                    {
                        // The scene already holds the mark, so it starts at once.
                        Play();
                    }
                    break;
                case 3:
                    if (sceneLock[2].activeSelf)
                    {
                        if (PlayerPrefs.GetInt("Gold") >= 1500)
                        {
                            PublicData.AddGold(-1000);
                            showGold.ShowGoldValue();
                            setPos.SetPos();
                            PlayerPrefs.SetInt("Scene3", 1);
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
                    else if (!mark[2].activeSelf)
                    {
                        for (int i = 0; i < mark.Length; i++)
                        {
                            mark[i].SetActive(false);
                        }
                        mark[2].SetActive(true);
                        PublicData.SceneModel = 3;
                        Play();
                    }
                    else
                    {
                        Play();
                    }
                    break;
                case 4:
                    if (sceneLock[3].activeSelf)
                    {
                        if (PlayerPrefs.GetInt("Gold") >= 2000)
                        {
                            PublicData.AddGold(-1500);
                            showGold.ShowGoldValue();
                            setPos.SetPos();
                            PlayerPrefs.SetInt("Scene4", 1);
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
                    else if (!mark[3].activeSelf)
                    {
                        for (int i = 0; i < mark.Length; i++)
                        {
                            mark[i].SetActive(false);
                        }
                        mark[3].SetActive(true);
                        PublicData.SceneModel = 4;
                        Play();
                    }
                    else
                    {
                        Play();
                    }
                    break;
                case 5:
                    if (sceneLock[4].activeSelf)
                    {
                        if (PlayerPrefs.GetInt("Gold") >= 2500)
                        {
                            PublicData.AddGold(-2000);
                            showGold.ShowGoldValue();
                            setPos.SetPos();
                            PlayerPrefs.SetInt("Scene5", 1);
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
                    else if (!mark[4].activeSelf)
                    {
                        for (int i = 0; i < mark.Length; i++)
                        {
                            mark[i].SetActive(false);
                        }
                        mark[4].SetActive(true);
                        PublicData.SceneModel = 5;
                        Play();
                    }
                    else
                    {
                        Play();
                    }
                    break;
                case 6:
                    if (sceneLock[5].activeSelf)
                    {
                        if (PlayerPrefs.GetInt("Gold") >= 3000)
                        {
                            PublicData.AddGold(-2500);
                            showGold.ShowGoldValue();
                            setPos.SetPos();
                            PlayerPrefs.SetInt("Scene6", 1);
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
                    else if (!mark[5].activeSelf)
                    {
                        for (int i = 0; i < mark.Length; i++)
                        {
                            mark[i].SetActive(false);
                        }
                        mark[5].SetActive(true);
                        PublicData.SceneModel = 6;
                        Play();
                    }
                    else
                    {
                        Play();
                    }
                    break;
                default:
                    break;
            }            
        }
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a key never set, so a scene never bought shows both its
    /// lock and its price; any non-zero value hides them. The lock objects' active state set here
    /// is what SceneClick treats as the lock flag.
    /// </summary>
    private void ShowLock() {
        if (PlayerPrefs.GetInt("Scene1") == 0)
        {
            sceneLock[0].SetActive(true);
            price[0].SetActive(true);
        }
        else {
            price[0].SetActive(false);
            sceneLock[0].SetActive(false);
        }

        if (PlayerPrefs.GetInt("Scene2") == 0)
        {
            price[1].SetActive(true);
            sceneLock[1].SetActive(true);
        }
        else
        {
            price[1].SetActive(false);
            sceneLock[1].SetActive(false);
        }

        if (PlayerPrefs.GetInt("Scene3") == 0)
        {
            price[2].SetActive(true);
            sceneLock[2].SetActive(true);
        }
        else
        {
            price[2].SetActive(false);
            sceneLock[2].SetActive(false);
        }

        if (PlayerPrefs.GetInt("Scene4") == 0)
        {
            price[3].SetActive(true);
            sceneLock[3].SetActive(true);
        }
        else
        {
            price[3].SetActive(false);
            sceneLock[3].SetActive(false);
        }

        if (PlayerPrefs.GetInt("Scene5") == 0)
        {
            price[4].SetActive(true);
            sceneLock[4].SetActive(true);
        }
        else
        {
            price[4].SetActive(false);
            sceneLock[4].SetActive(false);
        }

        if (PlayerPrefs.GetInt("Scene6") == 0)
        {
            price[5].SetActive(true);
            sceneLock[5].SetActive(true);
        }
        else
        {
            price[5].SetActive(false);
            sceneLock[5].SetActive(false);
        }
    }

    /// <summary>
    /// Plays the click sound and loads build index 2; the chosen scene reaches it only through
    /// PublicData.SceneModel, set by SceneClick or still holding the value read in Start.
    /// </summary>
    public void Play() {
        SoundManager.go.PlaySound(0);
        Application.LoadLevel(2);
    }

    /// <summary>
    /// Opens the tip panel only when the saved "PlayCount" is exactly 1; any other count, including
    /// a missing key read as 0, leaves it hidden.
    /// </summary>
    public void ShowTip() {
        Debug.Log(1);
        if (PlayerPrefs.GetInt("PlayCount") == 1) {
            tipPanel.SetActive(true);
        }
    }
    
    public void HideTip() {
        tipPanel.SetActive(false);
    }
}

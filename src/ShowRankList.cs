/*
 * Switches a ranking list among three pages, either by swipe or by the three Show methods, which
 * slide the list to x = 0, -900 or -1800 over one second and record the page in index.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ShowRankList : MonoBehaviour {
    public GameObject list;
    public Toggle[] toggle;
    private int index = 1;

    private Vector3 pos1;
    private Vector3 pos2;

    /// <summary>
    /// Resets the time scale to 1 so scaled time runs at normal speed in this view.
    /// </summary>
    void Start() {
        Time.timeScale = 1;
    }

	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            pos1 = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            pos2 = Input.mousePosition;
            // A leftward drag of more than 30 pixels moves one page forward, capped at 3, by
            // turning on toggle index - 1 rather than moving the list itself.
            if (pos1.x > pos2.x + 30)
            {
                if (index < 3)
                {
                    index++;
                    toggle[index-1].isOn = true;
                }
                pos1 = Vector3.zero;
                pos2 = Vector3.zero;
            }
            else if (pos1.x + 30 < pos2.x)
            {
                if (index > 1)
                {
                    index--;
                    toggle[index-1].isOn = true;
                }
                pos1 = Vector3.zero;
                pos2 = Vector3.zero;
            }
        }
	}

    public void ShowTimeAttack() {//移动到表彰榜
        SoundManager.go.PlaySound(0);
        list.transform.DOLocalMoveX(-1800, 1).SetEase(Ease.OutCubic);
        index = 3;
    }

    public void ShowSuddenDeath() { //移动到突变
        SoundManager.go.PlaySound(0);
        list.transform.DOLocalMoveX(-900, 1).SetEase(Ease.OutCubic);
        index = 2;
    }

    public void ShowChallenge() { //移动到挑战
        SoundManager.go.PlaySound(0);
        list.transform.DOLocalMoveX(0, 1).SetEase(Ease.OutCubic);
        index = 1;
    }
}

/*
 * Drives the bonus-video offer. Update shows the bonus button and gold badge only while
 * SystemNotify reports a video ready. The panel methods animate the ad panel in and out and
 * refresh the gold readout when it closes.
 */
using UnityEngine;
using DG.Tweening;

public class ShowBonus : MonoBehaviour
{
    public GameObject bonus;
    public GameObject ADPanel;
    public GameObject ADBg;
    public GameObject goldAdd;

    public ShowGold showGold;
    public SetGoldValuePos setPos;

    public static ShowBonus instance;

    private void Awake()
    {
        instance = this;
    }

    private void Update()
    {
        // Checks the current active state so that SetActive is only called when video readiness
        // changes.
        if (SystemNotify.isVideoReady && !bonus.activeSelf)
        {
            bonus.SetActive(true);
            goldAdd.SetActive(true);
        }
        else if(!SystemNotify.isVideoReady && bonus.activeSelf)
        {
            bonus.SetActive(false);
            goldAdd.SetActive(false);
        }
    }

    public void ShowBonusPanel()
    {
        SoundManager.go.PlaySound(0);
        ADPanel.SetActive(true);
        // The panel overshoots to 1.05 scale over 0.4 s and then settles to 1 over 0.2 s; after
        // Exit it starts this from zero scale.
        ADBg.transform.DOScale(Vector3.one * 1.05f, 0.4f).OnComplete(() =>
        {
            ADBg.transform.DOScale(Vector3.one * 1f, 0.2f);
        });
    }

    public void GetBonus()
    {
        SoundManager.go.PlaySound(0);
        // Exit runs first, so the panel starts closing and the gold readout is refreshed before
        // the video ad is requested.
        Exit();
        SystemPorting.openVideoAd();
    }

    public void Exit()
    {
        SoundManager.go.PlaySound(0);
        showGold.ShowGoldValue();
        setPos.SetPos();
        // The panel is switched off only after the 0.2 s shrink to zero completes.
        ADBg.transform.DOScale(Vector3.zero, 0.2f).OnComplete(() =>
        {
            ADPanel.SetActive(false);
        });
    }
}

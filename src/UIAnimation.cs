/*
 * Animates the title menu. Start drops the logo, then reveals the four main buttons, and
 * ShowButton later reveals the four secondary buttons.
 */
using DG.Tweening;
using UnityEngine;

public class UIAnimation : MonoBehaviour
{
    public GameObject logo;
    public GameObject timeAttack;
    public GameObject suddenDeath;
    public GameObject challenge;
    public GameObject moreGame;
    public GameObject share;
    public GameObject rank;
    public GameObject sound;
    public GameObject music;

    private void Start()
    {
        // The logo moves to world y 4.226 over half a second with an accelerating ease. The main
        // buttons appear only when that move completes.
        logo.transform.DOMoveY(4.226f, 0.5f).SetEase(Ease.InCubic).OnComplete(() =>
        {
            // The punch shakes the logo 20 units vertically for 0.5 seconds, then returns it to
            // its landed position.
            logo.transform.DOPunchPosition(new Vector3(0, 20, 0), 0.5f, 10, 1);
            timeAttack.SetActive(true);
            suddenDeath.SetActive(true);
            challenge.SetActive(true);
            moreGame.SetActive(true);
        });
    }

    public void ShowButton()
    {
        share.SetActive(true);
        rank.SetActive(true);
        sound.SetActive(true);
        music.SetActive(true);
    }
}

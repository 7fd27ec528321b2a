/*
 * Receives notifications by method name. It sets a static flag when a video is ready, and credits
 * gold with a short popup. The S and A keys trigger the same two paths in the editor or on a
 * keyboard.
 */
using DG.Tweening;
using UnityEngine;

public class SystemNotify : MonoBehaviour
{
    public static bool isVideoReady = false;
    public GameObject goldGet = null;

    private void Update()
    {
        if (Input.GetKey(KeyCode.S))
        {
            isVideoReady = true;
        }
        if (Input.GetKey(KeyCode.A))
        {
            addGold("1");
        }
    }

    /// <summary>
    /// The string parameter matches the one-string shape of methods Unity can call by name; its
    /// value is not read.
    /// </summary>
    public void notifyVideoReady(string param)
    {
        isVideoReady = true;
    }

    public void addGold(string param)
    {
        // Gold is added before the try, so a failure while updating the display does not undo the
        // credit. The parameter is ignored, and each call adds 250.
        PublicData.AddGold(250);
        try
        {
            ShowGold.instance.ShowGoldValue();
            goldGet.SetActive(true);
            // Tweens the popup's scale toward one over 2 seconds, then hides it. This acts as a
            // timed banner.
            goldGet.transform.DOScale(Vector3.one, 2).OnComplete(() =>
            {
                goldGet.SetActive(false);
            });
        }
        catch
        {

        }
    }
}

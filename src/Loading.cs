using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

    public Image image;
    AsyncOperation asyn;
    float progress;

    // Use this for initialization
    void Start () {
        StartCoroutine(LoadScene());
	}

    IEnumerator LoadScene()
    {
        // Loads the scene with build index 3.
        asyn = Application.LoadLevelAsync(3);
        yield return asyn;
    }

    // Update is called once per frame
    void Update () {
        // asyn is assigned inside the coroutine started in Start.
        progress = asyn.progress;
        // The +0.1 offsets Unity's async progress, which holds at 0.9 until activation, so the bar
        // reaches full.
        image.fillAmount = progress + 0.1f;
    }
}

/*
 * Lays out and switches the HUD readouts for the current scene and play mode. Start moves the
 * objects for scene models above 3 and turns on the readouts that suit PublicData.PlayModel.
 * Update then cycles stage, target and multiplier in play mode 3.
 */
using UnityEngine;
using DG.Tweening;

public class SetValuePos : MonoBehaviour
{
    public GameObject timer;
    public GameObject score;
    public GameObject life;
    public GameObject target;
    public GameObject rultiplier;
    public GameObject stage;

    float switchTimer = 0;

    private void Start()
    {
        // For scene models above 3 the readouts that share a slot get the same position: life with
        // timer, and target with multiplier and stage.
        if (PublicData.SceneModel > 3)
        {
            life.transform.localPosition = new Vector3(0.105f, -1.25f, -1.01f);
            timer.transform.localPosition = new Vector3(0.105f, -1.25f, -1.01f);
            score.transform.localPosition = new Vector3(-0.659f, -1.258f, -1.01f);
            target.transform.localPosition = new Vector3(-0.279f, -1.244f, -0.993f);
            rultiplier.transform.localPosition = new Vector3(-0.279f, -1.244f, -0.993f);
            stage.transform.localPosition = new Vector3(-0.279f, -1.244f, -0.993f);
        }

        // Mode 1 shows timer, multiplier and score, mode 2 shows life, score and multiplier, and
        // mode 3 shows timer, score and stage; any other mode turns nothing on here.
        switch (PublicData.PlayModel)
        {
            case 1:
                timer.SetActive(true);
                rultiplier.SetActive(true);
                score.SetActive(true);
                break;
            case 2:
                life.SetActive(true);
                score.SetActive(true);
                rultiplier.SetActive(true);
                break;
            case 3:
                timer.SetActive(true);
                score.SetActive(true);
                stage.SetActive(true);
                break;
        }
    }

    private void Update()
    {
        // The timer keeps counting even when nothing is cycling, so the first switch happens as
        // soon as more than 2 seconds have passed since the scene began.
        switchTimer += Time.deltaTime;
        // Each step resets switchTimer to 0, so the later checks in the same frame fail; that
        // keeps it to one step per frame and one every 2 seconds through stage, target, multiplier
        // and back to stage.
        if (stage.activeSelf && switchTimer > 2f)
        {
            stage.SetActive(false);
            target.SetActive(true);
            switchTimer = 0;
        }

        if (target.activeSelf && PublicData.PlayModel == 3 && switchTimer > 2f)
        {
            target.SetActive(false);
            rultiplier.SetActive(true);
            switchTimer = 0;
        }

        if (rultiplier.activeSelf && PublicData.PlayModel == 3 && switchTimer > 2f)
        {
            rultiplier.SetActive(false);
            stage.SetActive(true);
            switchTimer = 0;
        }
    }
}

/*
 * Goes back to the menu scene, from its button or from the Escape key.
 */
using UnityEngine;

public class RankBack : MonoBehaviour {

 

    public void Back()
    {
        SoundManager.go.PlaySound(0);

		Application.LoadLevel (0);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Back();

        }

    }
}

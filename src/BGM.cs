using UnityEngine;

public class BGM : MonoBehaviour
{ 
    public GameObject bGM;
    public GameObject soundM;

    void Start()
    {
        // Creates each object only when none with that tag exists, so a reloaded scene adds no
        // duplicate.
        if (GameObject.FindGameObjectWithTag("BGM") == null)
        {
            GameObject bb = Instantiate(bGM);
        }

        if (GameObject.FindGameObjectWithTag("SoundManager") == null)
        {
            GameObject ss = Instantiate(soundM);
        }
    }

    void Update()
    {

    }
}

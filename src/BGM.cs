/*
 * Spawns the music and sound manager prefabs only if no object with the matching tag already
 * exists.
 */
using UnityEngine;

public class BGM : MonoBehaviour
{ 
    public GameObject bGM;
    public GameObject soundM;

    void Start()
    {
        if (GameObject.FindGameObjectWithTag("BGM") == null)
        {
            Instantiate(bGM);
        }

        if (GameObject.FindGameObjectWithTag("SoundManager") == null)
        {
            Instantiate(soundM);
        }
    }

    void Update()
    {

    }
}

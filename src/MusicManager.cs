using UnityEngine;

public class MusicManager : MonoBehaviour {

    AudioSource audioSource;
	// Use this for initialization
	void Start () {
        audioSource = GetComponent<AudioSource>();
        DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
        // Music plays at 0.3 only while unmuted and unpaused; both branches leave volume unchanged
        // for any other timeScale.
        if (PlayerPrefs.GetInt("Music") == 0 && Time.timeScale ==1)
        {
            audioSource.volume = 0.30f;
        }
        else if (PlayerPrefs.GetInt("Music") == 1|| Time.timeScale==0)
        {

            audioSource.volume = 0;
        }
	}
}

/*
 * Keeps one persistent audio player that plays clips by index from the sound array. A static
 * reference lets other scripts reach it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioClip[] sound;

    AudioSource audioSource;
    public static SoundManager go;

    private void Start()
    {
        // Keeps the object alive across scene loads. Setting go here makes SoundManager.go usable
        // only after this Start has run.
        DontDestroyOnLoad(gameObject);
        go = this;
        audioSource = GetComponent<AudioSource>();
    }

    public void PlaySound(int index)
    {
        // Plays only when the "Sound" pref is 0. An unset key also reads as 0, so sound is on by
        // default.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioSource.PlayOneShot(sound[index]);
        }
    }

    private void Update()
    {
        // Every frame the D key is held, all saved PlayerPrefs are erased.
        if (Input.GetKey(KeyCode.D))
        {
            PlayerPrefs.DeleteAll();
        }
    }
}

/*
 * Shows an ON or OFF object for the sound or music setting, polling PlayerPrefs every frame.
 */
using UnityEngine;

public class VoiceStateShow : MonoBehaviour
{
    public enum VoiceState
    {
        sound,
        music
    }

    public GameObject ON;
    public GameObject OFF;
    public VoiceState voiceState;

    private void Update()
    {
        if (voiceState == VoiceState.sound)
        {
            // ON shows only when the pref is exactly 1; an unset key reads 0 and shows OFF.
            // Checking every frame keeps the icon in step with changes made elsewhere.
            if (PlayerPrefs.GetInt("Sound") == 1)
            {
                ON.SetActive(true);
                OFF.SetActive(false);
            }
            else
            {
                ON.SetActive(false);
                OFF.SetActive(true);
            }
        }
        else if (voiceState == VoiceState.music)
        {
            if (PlayerPrefs.GetInt("Music") == 1)
            {
                ON.SetActive(true);
                OFF.SetActive(false);
            }
            else
            {
                ON.SetActive(false);
                OFF.SetActive(true);
            }
        }
    }
}

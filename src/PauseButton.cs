/*
 * Pause menu: Pause stops game time and pops the panel in, while GoOn starts time again and
 * shrinks the panel away. Escape switches between the two by checking timeScale. The sound and
 * music buttons flip their stored values and show an off mark whenever the value is not 0.
 */
using UnityEngine;
using DG.Tweening;

public class PauseButton : MonoBehaviour {


	public GameObject pausePanel;

	public GameObject pause;

	public GameObject soundOffMark;
	public GameObject musicOffMark;


	public void Sound()
	{
		SoundManager.go.PlaySound (0);

		// Any value other than 0 counts as off, so a click sets it back to 0, which is on.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			PlayerPrefs.SetInt ("Sound", 1);

		} else {
				PlayerPrefs.SetInt ("Sound", 0);
			}

		ShowSoundState ();
	}

	public void Music()
	{
		SoundManager.go.PlaySound (0);
		if (PlayerPrefs.GetInt ("Music") == 0) {
			PlayerPrefs.SetInt ("Music", 1);
		} else {
			PlayerPrefs.SetInt ("Music", 0);
		}

		ShowMusicState ();
	}

	public void Menu()
	{
		SoundManager.go.PlaySound (0);


		Time.timeScale = 1;
		Application.LoadLevel (0);

	}

	public void ReStart()
	{
		SoundManager.go.PlaySound (0);


		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void GoOn()
	{
		SoundManager.go.PlaySound (0);

		// Time must run again before these tweens start, because they use scaled time; the panel
		// is hidden only after the shrink finishes.
		Time.timeScale = 1;

		pause.transform.DOScale (Vector3.one * 1.1f, 0.1f).SetEase(Ease.Linear).OnComplete 
			(

				() => 
		{
			pause.transform.DOScale (Vector3.one * 0, 0.3f).SetEase (Ease.Linear).OnComplete
				(

					() => 
			{
				pausePanel.SetActive (false);
			});

		}


				);
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && Time.timeScale == 1) {
			Pause ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && Time.timeScale == 0) {

			GoOn ();

		}




	}

	private void ShowSoundState()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			soundOffMark.SetActive (false);
		} else {
			soundOffMark.SetActive (true);
		}
	}

	private void ShowMusicState()
	{
		if (PlayerPrefs.GetInt ("Music") == 0) {
			musicOffMark.SetActive (false);
		} else {
			musicOffMark.SetActive (true);
		}

	}

	public void Pause()
	{
		SoundManager.go.PlaySound (0);


		// Refreshes the marks and starts the panel from zero scale; its tweens use unscaled time
		// so they play while timeScale is 0.
		Time.timeScale = 0;

		ShowMusicState ();

		ShowSoundState ();

		pause.transform.localScale = Vector3.zero;

		pausePanel.SetActive (true);

		pause.transform.DOScale (Vector3.one * 1.1f, 0.3f).SetEase (Ease.Linear).SetUpdate (true).OnComplete 
			(

				() => 
				{
					pause.transform.DOScale (Vector3.one * 1f, 0.1f).SetEase (Ease.Linear).SetUpdate (true).OnComplete
						(

							() => 
							{
							

						});

				}


			);



	}


}

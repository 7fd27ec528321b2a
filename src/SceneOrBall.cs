/*
 * Switches between the scene and ball panels, showing one and hiding the other, and swaps the
 * sprites on both buttons: Scene uses sprites 1 and 2, and Ball uses 0 and 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneOrBall : MonoBehaviour {

	public GameObject scene;
	public GameObject ball;

	public Image sceneButton;
	public Image ballButton;

	public Sprite[] sprite;

	public void Scene()
	{
      
		SoundManager.go.PlaySound (0);
		scene.SetActive (true);
		ball.SetActive (false);
		sceneButton.sprite = sprite [1];
		ballButton.sprite = sprite [2];
	}

	public void Ball()
	{
	
		SoundManager.go.PlaySound (0);
		scene.SetActive (false);
		ball.SetActive (true);
		sceneButton.sprite = sprite [0];
		ballButton.sprite = sprite [3];
	}
}

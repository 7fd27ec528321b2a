/*
 * Instantiates one of six scene prefabs chosen by PublicData.SceneModel (model 1 to 6 maps to
 * scene[0] to scene[5]), then repositions this object for models above 3.
 */
using UnityEngine;

public class BuildScene : MonoBehaviour {
	public GameObject[] scene;

	// Use this for initialization
	void Start () {
		switch(PublicData.SceneModel){
		case 1:
			Instantiate(scene[0]);
			break;
		case 2:
			Instantiate(scene[1]);
			break;
		case 3:
			Instantiate(scene[2]);
			break;
		case 4:
			Instantiate(scene[3]);
			break;
		case 5:
			Instantiate(scene[4]);
			break;
		case 6:
			Instantiate(scene[5]);
			break;
		// Any other model value instantiates nothing but still reaches SetPos.
		default:
			break;
		}
		SetPos ();
	}

	void SetPos () {
		if (PublicData.SceneModel > 3) {
			transform.position = new Vector3 (0, -0.419f, -2.185f);
		}
	}
}

using UnityEngine;

public class LightRotate : MonoBehaviour {

    public float speed;
	
	// Update is called once per frame
	void Update () {
        // speed is in degrees per second about Z, and multiplying by deltaTime makes the spin
        // independent of frame rate.
        transform.Rotate(new Vector3(0, 0, speed * Time.deltaTime));   
	}
}

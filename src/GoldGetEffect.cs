/*
 * Deactivates its own GameObject when Des is called, hiding the effect.
 */
using UnityEngine;

public class GoldGetEffect : MonoBehaviour {

    public void Des()
    {
        gameObject.SetActive(false);
    }
}

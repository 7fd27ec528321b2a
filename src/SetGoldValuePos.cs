/*
 * Moves the gold readout to one of five preset positions chosen by how many digits the stored
 * "Gold" value has. Awake publishes the object as instance so other scripts can call SetPos.
 */
using UnityEngine;

public class SetGoldValuePos : MonoBehaviour
{
    public Vector3[] pos;
    int value;

    public static SetGoldValuePos instance;

    private void Awake()
    {
        instance = this;
    }

    public void SetPos()
    {
        value = PlayerPrefs.GetInt("Gold");
        // Ranges map digit count to an index: 0 to 99 goes to pos[0] and 100,000 to 999,999 goes
        // to pos[4]. Any other value leaves the position unchanged.
        if (value >= 0 && value < 100)
        {
            this.transform.localPosition = pos[0];
        }else if (value >= 100 && value < 1000)
        {
            this.transform.localPosition = pos[1];
        }else if (value >= 1000 && value < 10000)
        {
            this.transform.localPosition = pos[2];
        }else if (value >= 10000 && value < 100000)
        {
            this.transform.localPosition = pos[3];
        }else if (value >= 100000 && value < 1000000)
        {
            this.transform.localPosition = pos[4];
        }
    }
}

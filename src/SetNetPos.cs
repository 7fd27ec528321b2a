/*
 * Sets up the net for the current scene model. For models above 3 it moves the parent object and
 * the two wall objects, then gives the renderer the material that matches the model.
 */
using UnityEngine;

public class SetNetPos : MonoBehaviour
{
    public Material[] material;
    new Renderer renderer;

    public GameObject wallBottom;
    public GameObject wallBack;

    private void Start()
    {
        renderer = this.GetComponent<Renderer>();
        if (PublicData.SceneModel > 3)
        {
            this.transform.parent.localPosition = new Vector3(0.024f, -0.85f, -0.139f);
            if (PublicData.SceneModel > 3)
            {
                wallBottom.transform.localPosition = new Vector3(wallBottom.transform.localPosition.x, -1.197f, wallBottom.transform.localPosition.z);
                wallBack.transform.localPosition = new Vector3(0, 0.2f, -1.35f);
            }
        }
        SetMaterial();
    }

    void SetMaterial()
    {
        // The material array is 0-based while the scene model starts at 1, so model 1 uses
        // material[0] and model 6 needs a sixth entry.
        renderer.material = material[PublicData.SceneModel - 1];
    }
}

/*
 * Forces the draw order of this object once at start, either through a Canvas or through every
 * child renderer.
 */
using UnityEngine;

public class UIDepth : MonoBehaviour
{
    public int order;
    public bool isUI = true;

    // Use this for initialization
    void Start()
    {
        if (isUI)
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null)
            {
                // A Canvas is added if none exists. overrideSorting is needed because a nested
                // canvas otherwise draws with its parent's order and ignores sortingOrder.
                canvas = gameObject.AddComponent<Canvas>();
            }
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
        else
        {
            // GetComponentsInChildren also returns renderers on this object itself, so every
            // renderer in the hierarchy gets the same order.
            Renderer[] renderers = GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i].sortingOrder = order;
            }
        }
    }
}

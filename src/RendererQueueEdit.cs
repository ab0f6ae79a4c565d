/*
 * Sets the render queue of each material instance on this object's renderer to RenderQueue, at
 * Start or when SetRenderer is called.
 */
using UnityEngine;

public class RendererQueueEdit : MonoBehaviour {

    public int RenderQueue = 2200;
	void Start () {
        SetRenderer();
    }

    public void SetRenderer()
    {
        var render = GetComponent<Renderer>();
        foreach (var mat in render.materials)
        {
            mat.renderQueue = RenderQueue;
        }
    }
}

/*
 * Gives the material of every Renderer under this node, inactive ones included, the color field
 * when preHandle runs before a cutscene plays.
 */
using UnityEngine;

public class CameraCoverNode : EditorEffectNode {
    public Color color = Color.black;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void setCoverMaterial()
    {
        Renderer[] renders = this.transform.GetComponentsInChildren<Renderer>(true);
        foreach (Renderer item in renders)
        {
            if (item && item.material)
            {
                item.material.color = color;
            }
        }
    }
    public override void preHandle(CutSceneData data)
    {
        setCoverMaterial();
    }
}

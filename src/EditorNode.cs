using UnityEngine;

//为了执行编辑器中填写编辑的逻辑
public class EditorNode : BaseEditorNode
{
    //Lua中通过此名称识别执行逻辑
    [HideInInspector]
    public string uniqueName = string.Empty;

    //就是要唯一标识吧
    public string UniqueName
    {
        get { return uniqueName; }
        set { uniqueName = value; }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Empty by default, so subclasses override only the hooks they need.
    /// </summary>
    public override void preHandle(CutSceneData data) { }

}

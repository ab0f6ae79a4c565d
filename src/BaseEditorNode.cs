using UnityEngine;

public class BaseEditorNode : MonoBehaviour
{

    [HideInInspector]
    public string editorName = string.Empty;


    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Copies the GameObject's current name into the hidden editorName field.
    /// </summary>
    public void flushEditorName()
    {
        editorName = gameObject.name;
    }

    /// <summary>
    /// Hooks that subclasses override to act before and after cutscene data is handled. The base
    /// versions do nothing.
    /// </summary>
    public virtual void preHandle(CutSceneData data)
    {

    }

    public virtual void afterHandle(CutSceneData data)
    {
         
    }
}

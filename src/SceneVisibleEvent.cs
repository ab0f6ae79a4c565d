/*
 * Shows or hides the scene's build node once, when the event fires. getScerne looks for a child
 * named "Build" under the animation root and then under the battle root, and returns the first one
 * found. Trigger sets that node's active state to visible. CacheState records the node's current
 * activeSelf under "SetActive" as revert info.
 */
using System.Collections.Generic;
using UnityEngine;

[DDirector.CutsceneItem("DAction", "Scene Visble", DDirector.CutsceneItemGenre.GlobalAction)]
public class SceneVisibleEvent : DDirector.DDirectorGlobalEvent, DDirector.Helpers.IRevertable
{
    public bool visible;
    bool isTriggered;

    [SerializeField] private DDirector.RevertMode editorRevertMode;
    [SerializeField] private DDirector.RevertMode runtimeRevertMode;
    public DDirector.RevertMode EditorRevertMode
    {
        get { return editorRevertMode; }
        set { editorRevertMode = value; }
    }
    public DDirector.RevertMode RuntimeRevertMode
    {
        get { return runtimeRevertMode; }
        set { runtimeRevertMode = value; }
    }
    public DDirector.Helpers.RevertInfo[] CacheState()
    {
        List<DDirector.Helpers.RevertInfo> infos = new List<DDirector.Helpers.RevertInfo>();

        var scene = getScerne();
        if(scene)
        {
            infos.Add(new DDirector.Helpers.RevertInfo(this, scene.gameObject, "SetActive", scene.gameObject.activeSelf));
        }
        
        return infos.ToArray();
    }

    public override void Reverse()
    {

    }

    /// <summary>
    /// Returns as soon as the animation root has a match, so the battle root is searched only when
    /// that fails. Returns null when neither root has a match.
    /// </summary>
    Transform getScerne()
    {
        string buildName = "Build";
        Transform rootTransform = null;
        AnimationRoot animation = CutSceneUtility.GetAnimationRoot();
        if (animation)
        {
            rootTransform = animation.transform;
            var result = rootTransform.FindInChild(buildName);
            if (result)
            {
                return result;
            }
        }

        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        if (battleRoot)
        {
            rootTransform = battleRoot.transform;
            var result = rootTransform.FindInChild(buildName);
            if (result)
            {
                return result;
            }
        }
        return null;
    }

    public override void Trigger()
    {
        var scene = getScerne();
        if (scene)
        {
            scene.gameObject.SetActive(visible);
        }
    }
    /// <summary>
    /// Reverse has an empty body, so stopping leaves the active state as it is.
    /// </summary>
    public override void Stop()
    {
        Reverse();
    }
}

/*
 * Turns on a PostProcessMgr effect of the chosen type for the span of the action. Trigger opens it
 * on the singleton manager and End closes it. Stop and ReverseTrigger also close it, but only in
 * play mode. CacheState returns an empty array, so no state is recorded for reverting.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DDirector;
using Helpers = DDirector.Helpers;

[CutsceneItem("DAction", "PostProcess", CutsceneItemGenre.GlobalAction)]
public class PostProcessEvent : DDirectorGlobalAction, Helpers.IRevertable
{
    [SerializeField] private RevertMode editorRevertMode;
    [SerializeField] private RevertMode runtimeRevertMode;

    #region inspector 数据定义
    /// <summary>
    /// Selects which effect Open and Close act on; both calls use this same value.
    /// </summary>
    public PostProcessMgr.resultType type;

    #endregion

    public RevertMode RuntimeRevertMode
    {
        get { return runtimeRevertMode; }
        set { runtimeRevertMode = value; }
    }

    public RevertMode EditorRevertMode
    {
        get { return editorRevertMode; }
        set { editorRevertMode = value; }
    }
    public Helpers.RevertInfo[] CacheState()
    {
        List<Helpers.RevertInfo> infos = new List<Helpers.RevertInfo>();
        return infos.ToArray();
    }

    public override void Initialize()
    {
        
    }

    public override void Trigger()
    {
        MonoNewSingleton<PostProcessMgr>.Instance.Open(type);
    }

    public override void UpdateTime(float time, float deltaTime)
    {
    }
    public void LateUpdate()
    {
    }

    public override void End()
    {
        MonoNewSingleton<PostProcessMgr>.Instance.Close(type);
    }

    public override void ReverseEnd()
    {
    }

    public override void ReverseTrigger()
    {
        revert();
    }
    public override void SetTime(float time, float deltaTime)
    {
        if (time >= 0f && time <= Duration)
        {
            UpdateTime(time, deltaTime);
        }
    }
    public override void Stop()
    {
        revert();
    }
    /// <summary>
    /// The Application.isPlaying guard means stopping or reversing in the editor leaves the manager
    /// untouched. End closes the effect without this check.
    /// </summary>
    private void revert()
    {
        if (Application.isPlaying)
        {
            MonoNewSingleton<PostProcessMgr>.Instance.Close(type);
        }
    }
}

/*
 * Global timeline action that sets Time.timeScale to scale for its span. Trigger saves the current
 * scale and applies the new one; End, Stop and ReverseTrigger put the saved value back. CacheState
 * returns an empty array, so revertScale is the only record of the earlier scale.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DDirector;
using DDirector.Helpers;

/// <summary>
/// Change Time.timeScale.
/// </summary>
[CutsceneItem("DAction", "TimeScale", CutsceneItemGenre.GlobalAction)]
public class TimeScaleEvent : DDirectorGlobalAction, IRevertable
{ 
    [SerializeField]
    private RevertMode editorRevertMode;

    [SerializeField]
    private RevertMode runtimeRevertMode;

    public RevertMode EditorRevertMode
    {
        get
        {
            return editorRevertMode;
        }
        set
        {
            editorRevertMode = value;
        }
    }

    public RevertMode RuntimeRevertMode
    {
        get
        {
            return runtimeRevertMode;
        }
        set
        {
            runtimeRevertMode = value;
        }
    }

    /// <summary>
    /// Change Time.timeScale value.
    /// </summary>
    [Range(0.01f, 1f)]
    public float scale = 1f;

    /// <summary>
    /// Starts at 1, so a revert before any Trigger restores normal speed.
    /// </summary>
    private float revertScale = 1f;
   
    public RevertInfo[] CacheState()
    {
        List<RevertInfo> infos = new List<RevertInfo>();
        return infos.ToArray();
    }


    public override void Initialize()
    {

    }

    public override void Trigger()
    {
        revertScale = Time.timeScale;
        Time.timeScale = scale;
    }

    public override void UpdateTime(float time, float deltaTime)
    {

    }

    public void LateUpdate()
    {

    }

    public override void End()
    {
        Time.timeScale = revertScale;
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
        // Out-of-range times are ignored. Since UpdateTime does nothing, scrubbing never changes
        // the scale.
        if (time < 0f || time > Duration)
            return;

        UpdateTime(time, deltaTime);
    }

    public override void Stop()
    {
        revert();
    }

    private void revert()
    {
        Time.timeScale = revertScale;
    }
}

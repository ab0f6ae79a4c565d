/*
 * Starts and ends a portrait display through the battle root as a cutscene action, passing its
 * serialized arrays of image paths, animation names, tags, resources, anchors and pivots plus two
 * gradient colors. Trigger sends "LihuiStart" with all of them, keyed by this object's instance
 * ID. End and Stop send "LihuiEnd" with the image paths, tags and resources. UpdateTime and the
 * reverse hooks do nothing, so nothing is driven per frame between the two events.
 */
using System.Collections.Generic;
using UnityEngine;

[DDirector.CutsceneItem("DAction", "LiHui", DDirector.CutsceneItemGenre.GlobalAction)]

public class LiHuiEvent : DDirector.DDirectorGlobalAction
{
    [HideInInspector]
    public string[] imgPaths;
    [HideInInspector]
    public string[] animationNames;
    [HideInInspector]
    public string[] animationNames_pos;
    [HideInInspector]
    public string[] tags;
    [HideInInspector]
    public string[] Ress;
    [HideInInspector]
    public Vector2[] Anchor;
    [HideInInspector]
    public Vector2[] Pivot;

    string LiHuiObjectName = "__LiHuiObj__";
    const string CutinColorShader = "Mine/Cutin_Transparent_Colored-Double";

    [HideInInspector]
    public Color topColor= Color.black;
    [HideInInspector]
    public Color bottomColor = Color.red;
    
    float preTime = -1.0f;
    List<Animation> animations = new List<Animation>();
    [HideInInspector]
    public float spineDurantion = -1.0f;

    public LiHuiEvent()
    {
    }
    
    void Start()
    {
    }
    void Update()
    {
    }

    public void SetSpineDuration(float duration)
    {
    }

    public override void Trigger()
    {
        startEvent();
    }
    
    public override void UpdateTime(float time, float deltaTime)
    {
    }

    public override void End()
    {
        endEvent();
    }
    
    public override void ReverseEnd()
    {
    }

    public override void ReverseTrigger()
    {
    }
    
    public override void SetTime(float time, float deltaTime)
    {
        // Only in-range times are forwarded, and UpdateTime is empty, so scrubbing has no effect.
        if (time >= 0f && time <= Duration)
        {
            UpdateTime(time, deltaTime);
        }
    }
    
    public override void Stop()
    {
        endEvent();
    }
    private void startEvent()
    {
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        if (battleRoot)
        {
            // The start and end events carry the same instance ID, which pairs this start with the
            // later end.
            battleRoot.StartEvent("LihuiStart", gameObject.GetInstanceID(), imgPaths, animationNames, animationNames_pos, tags, Ress, Anchor, Pivot, topColor, bottomColor);
        }
    }
    private void endEvent()
    {
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        if (battleRoot)
        {
            battleRoot.StartEvent("LihuiEnd", gameObject.GetInstanceID(), imgPaths, tags, Ress);
        }
    }
    public override void EditorPreUpdate()
    {
    }
}

/*
 * Shows a LiHuiNode portrait through the battle root as a cutscene action. Trigger sends
 * "LihuiStart" with the node and this object's instance ID. End, Stop, ReverseEnd and an
 * out-of-range SetTime send "LihuiEnd" with the same ID, which ties the two events together.
 */
using UnityEngine;

[DDirector.CutsceneItem("DAction", "LiHui2", DDirector.CutsceneItemGenre.GlobalAction)]

public class LiHui2Event : DDirector.DDirectorGlobalAction
{
    [HideInInspector]
    public LiHuiNode lihui;
    GameObject instantiate;
    float updateTime;

    public LiHui2Event()
    {
    }

    public override void Trigger()
    {
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        if (battleRoot)
        {
            battleRoot.StartEvent("LihuiStart", gameObject.GetInstanceID(), lihui);
        }
    }
    public override void UpdateTime(float time, float deltaTime)
    {
        // Only outside play mode does this advance the animator on instantiate, by the time
        // elapsed since the previous call; updateTime holds that previous time. Example: calls at
        // 0.2 and then 0.5 advance it by 0.3.
        if (!Application.isPlaying)
        {
            if(instantiate)
            {
                var animator = instantiate.GetComponent<Animator>();
                float advance = time - updateTime;
                animator.Update(advance);
            }
            updateTime = time;
        }
    }

    public override void End()
    {
        endEvent();
    }

    public override void Stop()
    {
        endEvent();
    }
    public override void ReverseEnd()
    {
        endEvent();
    }
    public override void SetTime(float time, float deltaTime)
    {
        if (time >= 0f && time <= Duration)
        {
            UpdateTime(time, deltaTime);
        }
	    else
	    {
			endEvent();
	    }
    }
    private void endEvent()
    {
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        if (battleRoot)
        {
            battleRoot.StartEvent("LihuiEnd", gameObject.GetInstanceID());
        }
    }
}

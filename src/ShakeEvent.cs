/*
 * Shakes an actor of an actor track through the ShakeManager singleton. Trigger gives the manager
 * the actor's transform with the shake angle, amplitude, count, direction and type. In the editor,
 * UpdateTime steps the manager by the time elapsed since the previous call; in play mode,
 * UpdateTime does nothing. CacheState records the first actor's position and localPosition as
 * revert info, and EditorPreUpdate keeps shakeTime equal to the clip length.
 */
using UnityEngine;
using System.Collections.Generic;
using DDirector;
[DDirector.CutsceneItem("DAction", "Shake", DDirector.CutsceneItemGenre.ActorAction)]
public class ShakeEvent : DDirector.DDirectorActorAction, DDirector.Helpers.IRevertable
{
    [SerializeField] private DDirector.RevertMode editorRevertMode;
    [SerializeField] private DDirector.RevertMode runtimeRevertMode;

    #region inspector 数据定义

    public ShakeManager.ShakeType type = ShakeManager.ShakeType.timeSlow;
    public float angle;
    public float amplitude;
    public int shakeCount;
    public Vector3 dir;
    [HideInInspector]
    public float shakeTime = -1.0f;
    
    #endregion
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

        List<Transform> actors = GetActors();
        // Only the first actor is recorded. An empty actor list or a destroyed first actor gives
        // an empty array.
        if (actors.Count == 0 || actors[0] == null)
        {
            return infos.ToArray();
        }

        GameObject gameObject = actors[0].gameObject;
        if (gameObject == null)
        {
            return infos.ToArray();
        }
        infos.Add(new DDirector.Helpers.RevertInfo(this, gameObject.transform, "position", gameObject.transform.position));
        infos.Add(new DDirector.Helpers.RevertInfo(this, gameObject.transform, "localPosition", gameObject.transform.localPosition));

        return infos.ToArray();
    }


    void Start()
    {
    }
    void Update()
    {

    }
    ShakeManager shakeMgr;
    float preTime = 0.0f;

    public override void Initialize()
    {
        preTime = 0.0f;
    }
    public override void Trigger(GameObject Actor)
    {
        if (Actor == null)
        {
            return;
        }

        shakeMgr = MonoNewSingleton<ShakeManager>.Instance;
        // When the singleton yields null, a new GameObject carrying a ShakeManager is created
        // instead.
        if (shakeMgr == null)
        {
            var go = new GameObject(typeof(ShakeManager).Name);
            shakeMgr = go.AddComponent<ShakeManager>();
        }

        // The shake time is divided by the playback speed; for example, shakeTime 2 at speed 2
        // passes 1. The type enum is passed as its int value.
        shakeMgr.SetShake(Actor.transform, angle, amplitude, shakeCount, shakeTime / Cutscene.playbackSpeed, dir, (int)type,false);
    }
    public override void UpdateTime(GameObject Actor, float time, float deltaTime)
    {
        if (!Application.isPlaying)
        {
            if (shakeMgr)
            {
                // Steps by the difference from preTime: preTime 0.4 and time 0.6 step by 0.2, and
                // scrubbing backwards gives a negative step.
                shakeMgr.Shake(time - preTime);
            }
            preTime = time;
        }
    }
    public void LateUpdate()
    {
    }

    public override void End(GameObject Actor)
    {
        endEvent();
    }

    public override void ReverseEnd(GameObject Actor)
    {

    }
    public override void ReverseTrigger(GameObject Actor)
    {

    }
    public override void SetTime(GameObject Actor, float time, float deltaTime)
    {
        if (time >= 0f && time <= Duration)
        {
            // Entering the clip with no manager set, on the first scrub or after endEvent, sets
            // the shake up before stepping it.
            if(shakeMgr == null)
            {
                Trigger(Actor);
            }
            UpdateTime(Actor, time, deltaTime);
        }
    }
    public override void Stop(GameObject Actor)
    {
        endEvent();
    }
    private void endEvent()
    {
        // In play mode this UpdateTime call does nothing. Clearing shakeMgr makes the next
        // in-range SetTime call Trigger again.
        UpdateTime(null, duration + 0.01f, 0.0f); //保证到最后状态
        shakeMgr = null;
    }

    public override void EditorPreUpdate()
    {
        // Keeps shakeTime equal to the clip length, which Trigger then scales by the playback
        // speed.
        shakeTime = Duration;
    }
}

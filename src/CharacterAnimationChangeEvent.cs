/*
 * Plays a named animation on an actor's AnimationControll, found on the spine model child under
 * the actor's BaseEditorNode. setAnimator resolves this once and disables the Unity Animator, so
 * the event drives playback itself. Trigger sets the animation paused, and each UpdateTime
 * advances it by the time elapsed since preTime. That keeps the pose in step with timeline
 * scrubbing in the editor and with playback speed at runtime. CacheState records the current
 * trigger name so a revert can reapply it. For non-looping clips, EditorPreUpdate trims Duration
 * to the spine clip length.
 */
using System;
using DDirector;
using UnityEngine;

[CutsceneItem("DAction", "Character Animation Change", CutsceneItemGenre.ActorEvent)]
public class CharacterAnimationChangeEvent : DDirectorActorAction, DDirector.Helpers.IRevertable
{
    #region IRevertable
    [SerializeField]
    [HideInInspector]
    public string animationName = string.Empty;

    [SerializeField]
    RevertMode editorRevertMode;
    [SerializeField]
    RevertMode runtimeRevertMode;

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

    public DDirector.Helpers.RevertInfo[] CacheState()
    {
        // Walks the same actor, body node, spine node and model path as setAnimator. Any missing
        // link yields an empty array.
        System.Collections.Generic.List<DDirector.Helpers.RevertInfo> result = new System.Collections.Generic.List<DDirector.Helpers.RevertInfo>();

        var actors = GetActors();
        if (actors.Count > 0)
        {
            Transform t = actors[0];

            if (t != null)
            {
                var bodyNode = t.GetComponent<BaseEditorNode>();
                if (bodyNode != null)
                {
                    var spineNode = bodyNode.transform.FindInChild(CutSceneUtility.PlayerSpineObjName);
                    if (spineNode != null)
                    {
                        var spineModelNode = spineNode.Find(CutSceneUtility.PlayerSpineObjModelName);
                        if (spineModelNode != null)
                        {
                            AnimationControll animationControll = spineModelNode.GetComponent<AnimationControll>();
                            if(animationControll != null)
                            {
                                // Saves the current trigger name so a revert can replay it through
                                // SetAnimationImm.
                                result.Add(new DDirector.Helpers.RevertInfo(this, animationControll, "SetAnimationImm", animationControll.GetCurrentTriggerName()));
                            }
                        }
                    }
                }
            }
        }
        return result.ToArray();
    }
    #endregion

    [HideInInspector]
    public AnimationControll animator;
    /// <summary>
    /// Timeline time at the last advance. Every step feeds time minus preTime to AnimationUpdate.
    /// </summary>
    private float preTime = 0.0f;

    public bool bLoop = true;
    private string preAnimationName = string.Empty;

    /// <summary>
    /// Spine clip length, used only when bLoop is false, to cap the event duration.
    /// </summary>
    [HideInInspector]
    public float spineDurantion = 0;
    private bool aniLoop = false;

    public override void Initialize()
    {
        preTime = 0.0f;
        animator = null;
        setAnimator();
    }

    public void setSpineDuration(float duration)
    {
        spineDurantion = duration;
    }

    public void setSpineLoop(bool loop)
    {
        aniLoop = loop;
    }

    public void setAnimationName(string newAnimation)
    {
        animationName = newAnimation;
    }

    public void setAnimator()
    {
        // Resolves only while animator is unset. Initialize clears it first, so each
        // initialization looks it up again.
        if(animator == null)
        {

            var actors = GetActors();
            if (actors.Count > 0)
            {
                Transform t = actors[0];

                var bodyNode = t.GetComponent<BaseEditorNode>();
                if (bodyNode != null)
                {
                    var spineNode = bodyNode.transform.FindInChild(CutSceneUtility.PlayerSpineObjName);
                    if (spineNode != null)
                    {
                        var spineModelNode = spineNode.Find(CutSceneUtility.PlayerSpineObjModelName);
                        if (spineModelNode != null)
                        {
                            animator = spineModelNode.GetComponent<AnimationControll>();
                            // Turns off the Unity Animator so the pose comes only from the manual
                            // AnimationUpdate calls below.
                            animator.Animator.enabled = false;
                            if (!Application.isPlaying)
                            {
                                animator.InitData();
                            }
                        }
                    }
                }
            }
        }
    }

    public override void Trigger(GameObject Actor)
    {
        if(animator != null)
        {
            // Remembers the name that was playing before this event replaced it.
            preAnimationName = animator.GetCurrentTriggerName();
            SetAnimation(animationName, 0.0f);
        }
    }

    void SetAnimation(string animationName, float time)
    {
        if (animator != null)
        {
            if(animationName.Length > 0)
            {
                // Declared before assignment so the lambda can refer to itself. Each time the
                // SetAnimationImm callback fires, the animation is set again, and this stops once
                // the animator reports dead.
                Func<bool> SetAniFunc = null;
                SetAniFunc = () =>
                {
                    if (!animator.IsDead())    
                    {
                        // Paused so the animation does not advance on its own. Time is fed only
                        // through AnimationUpdate.
                        animator.Pause = true;
                        animator.SetAnimationImm(animationName, true, (n, s) =>
                        {
                            SetAniFunc();
                        });
                    }

                    return true;
                };
                SetAniFunc();
            }
            // Resets the reference time, so the next update measures its delta from this value.
            // Trigger passes 0.
            this.preTime = time;
        }
    }

    void setStop()
    {
        if (animator != null)
        {
            if(animationName.Length > 0)
            {
                if(false == animator.IsDead())
                {
                    animator.Pause = true;
                }                  
            }

        }
    }

    public override void End(GameObject Actor)
    {
        UpdateTime(Actor, Duration, 0.0f);
        if (Application.isPlaying)
        {
            setStop();
        }
    }
    public override void Stop(GameObject Actor)
    {
        if(animator != null)
        {
            animator.SetSpeed(1.0f);
            if (!Application.isPlaying)
            {
                animator.clear();
            }
        }
     }

    public override void UpdateTime(GameObject Actor, float time, float deltaTime)
    {
        if (!Application.isPlaying)
        {
            var curAnimationName = animationName;
            if(animator != null)
            {
                // Retriggers when another change left a different trigger name playing, for
                // example after scrubbing over a neighbouring event.
                if (curAnimationName.Length > 0 && animator.GetCurrentTriggerName() != curAnimationName)
                {
                    Trigger(Actor);
                }
            }

            if(animator != null)
            {
                if (time < 0.0f)
                {
                    time = 0.0f;
                }
                else if (time > Duration)
                {
                    // Stays just inside the clip. For example, Duration 2 and time 2.5 become
                    // 1.99.
                    time = Duration - 0.01f;
                }
                // Passes the change since the last update, such as 0.8 - 0.5 = 0.3. Scrubbing
                // backward produces a negative delta. Update_Spine then refreshes the spine pose
                // in the editor.
                animator.AnimationUpdate(time - preTime, false);
                animator.Update_Spine();
                preTime = time;
            }
        }
        else
        {
            if (animator)
            {
                // Keeps the animator's speed matched to the cutscene's playback speed during play.
                if (animator.Speed != Cutscene.playbackSpeed)
                {
                    animator.SetSpeed(Cutscene.playbackSpeed);
                }
            }

            var curAnimationName = animationName;
            if(animator != null)
            {
                if (curAnimationName.Length > 0 && animator.GetCurrentTriggerName() != curAnimationName)
                {
                    Trigger(Actor);
                }
            }


            if(animator != null)
            {
                if (time < 0.0f)
                {
                    time = 0.0f;
                }
                else if (time > Duration)
                {
                    time = Duration - 0.01f;
                }
                var deta = time - preTime;
                animator.AnimationUpdate(deta, false);
                preTime = time;
            }
        }
    }

    public override void SetTime(GameObject Actor, float time, float deltaTime)
    {
        if(time >= 0.0f && time <= Duration)
        {
            // Trigger resets preTime to 0, so the following update advances the animation from 0
            // straight to the requested time.
            Trigger(Actor);
            UpdateTime(Actor, time, deltaTime);
            preTime = time;
        }
    }

    public override void ReverseTrigger(GameObject Actor)
    {

    }

    public override void ReverseEnd(GameObject Actor)
    {
        // Sets preTime to Duration, so updates after reverse playback measure their deltas from
        // the end of the event.
        SetAnimation(animationName, Duration);
    }

    public float getRealDuration()
    {
        if (bLoop)
        {
            return Duration;
        }
        else
        {
            // For example, spineDurantion 1.2 with Duration 2 gives 1.2. Looping events keep their
            // full Duration.
            return Math.Min(spineDurantion, Duration);
        }
    }

    public override void EditorPreUpdate() {
        if (!bLoop)
        {
            // Shrinks a non-looping event to the clip length, but never lengthens it.
            if (Duration > getRealDuration())
            {
                Duration = getRealDuration();
            }
        }
    }

}

/*
 * Timeline action that switches an actor's Spine SkeletonAnimation to a named animation and, in
 * the editor, steps it by time. Initialize finds the first SkeletonAnimation under the first actor
 * and caches the length of the chosen animation in spineDurantion. Trigger switches the animation,
 * End pauses it at runtime, and UpdateTime advances the skeleton by hand only when the application
 * is not playing. CacheState records the current animation name for reverting. For non-looping
 * items, EditorPreUpdate trims Duration to the animation's length.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DDirector;
using DDirector.Helpers;

/// <summary>
/// Change the Spine animation.
/// </summary>
[CutsceneItem("DAction", "Spine Animation Change Fix", CutsceneItemGenre.ActorAction)]
public class SpineAnimationChangeFixEvent : DDirectorActorAction, IRevertable
{
    /// <summary>
    /// The anim.
    /// </summary>
    [HideInInspector]
    public Spine.Unity.SkeletonAnimation animator;

    /// <summary>
    /// Length in seconds of animationName, set by setSpineDuration. It keeps its previous value
    /// when the name is not found.
    /// </summary>
    [HideInInspector]
    public float spineDurantion = 0f;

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


    [SerializeField]
    [HideInInspector]
    public string animationName = string.Empty;

    /// <summary>
    /// The animation name that was showing when Trigger last switched animations.
    /// </summary>
    private string preAnimationName = string.Empty;

    /// <summary>
    /// The time the skeleton was last advanced to. UpdateTime steps the skeleton by the difference
    /// from this value.
    /// </summary>
    private float preTime = 0f;

    public bool bLoop = true;

    /// <summary>
    /// Only the first actor is looked at. The result is empty when there is no actor or when no
    /// SkeletonAnimation is found under it.
    /// </summary>
    public RevertInfo[] CacheState()
    {
        List<RevertInfo> infos = new List<RevertInfo>();

        List<Transform> transforms = GetActors();
        if (transforms.Count > 0)
        {
            Transform trans = transforms[0];
            if(trans)
            {
                Spine.Unity.SkeletonAnimation objAnimation = trans.GetComponentInChildren<Spine.Unity.SkeletonAnimation>();
                if (objAnimation != null)
                {
                    infos.Add(new RevertInfo(this,objAnimation, "AnimationName", objAnimation.AnimationName));
                }
            }
        }
        return infos.ToArray();
    }


    public override void Initialize()
    {
        preTime = 0f;
        // Clearing animator first makes setAnimator look it up again, because setAnimator does
        // nothing while an animator is already set.
        animator = null;
        setAnimator();
    }

    private void setSpineDuration()
    {
        if (animator)
        {
            Spine.Animation aniObj = animator.Skeleton.data.FindAnimation(animationName);
            if(aniObj != null)
            {
                spineDurantion = aniObj.duration;
            }
        }
    }

    public void setAnimationName(string newAnimation)
    {
        animationName = newAnimation;
        setSpineDuration();
    }

    public void setAnimator()
    {
        if (animator == null)
        {
            List<Transform> transforms = GetActors();
            if (transforms.Count > 0)
            {
                Transform trans = transforms[0];
                // The search covers the actor and its children. It may leave animator null, and
                // then Trigger, SetAnimation and UpdateTime do nothing.
                animator = trans.GetComponentInChildren<Spine.Unity.SkeletonAnimation>();
                setSpineDuration();
            }
        }
    }

    /// <summary>
    /// Trigger the specified Actor.
    /// </summary>
    /// <param name="Actor"></param>
    public override void Trigger(GameObject Actor)
    {
        if (animator != null)
        {
            preAnimationName = animator.AnimationName;
            SetAnimation(animationName, 0f);
        }
    }

    /// <summary>
    /// Sets the animation.
    /// </summary>
    /// <param name="animationName">Animation name.</param>
    /// <param name="time">Time.</param>
    private void SetAnimation(string animationName, float time)
    {
        if (animator != null)
        {
            if (animationName.Length > 0 )
            {
                Spine.Animation aniObj = animator.Skeleton.data.FindAnimation(animationName);
                // Unknown names are skipped, and no switch happens while "dead" is showing, but
                // preTime below is still reset to the given time.
                if (aniObj != null && animator.AnimationName != "dead")
                {
                    animator.SetAnimation(animationName, bLoop);
                }
            }
            preTime = time;
        }
    }


    private void setStop()
    {
        if (animator != null)
        {
            if (animationName.Length > 0 && animator.AnimationName != "dead")
            {
                animator.Pause = true;
            }
        }
    }

    public override void End(GameObject Actor)
    {
        // Steps to the final frame before pausing, although UpdateTime only moves the skeleton
        // outside play mode.
        UpdateTime(Actor, Duration, 0f);
        if (Application.isPlaying)
        {
            setStop();
        }
    }

    public override void Stop(GameObject Actor)
    {
        if (!Application.isPlaying)
        {
            // In the editor, stopping puts the item's animation back at its first frame.
            SetAnimation(animationName, 0f);
            UpdateTime(Actor, 0f, 0);
        }
    }

    /// <summary>
    /// Editor-only scrubbing. If another animation is showing, it switches to this item's
    /// animation. Time is clamped to 0..Duration, the skeleton steps by the change since the last
    /// update, and LateUpdate is called to refresh it outside the play loop.
    /// </summary>
    public override void UpdateTime(GameObject Actor, float time, float deltaTime)
    {
        if (!Application.isPlaying)
        {
            if (animator != null && animationName.Length > 0 && animator.AnimationName != animationName)
            {
                Trigger(Actor);
            }
            if (animator != null)
            {
                // For example, with Duration 2 and preTime 0.5, a time of 3 is clamped to 2 and
                // the skeleton advances by 1.5. Scrubbing backward gives a negative step.
                if (time < 0f)
                {
                    time = 0f;
                }
                else if (time > Duration)
                {
                    time = Duration;
                }
                animator.Update(time - preTime);
                animator.LateUpdate();
                preTime = time;
            }
        }
    }

    public override void SetTime(GameObject Actor, float time, float deltaTime)
    {
        // Times outside 0..Duration are ignored rather than clamped.
        if (time < 0f || time > Duration)
            return;

        UpdateTime(Actor, time, deltaTime);
    }

    public override void ReverseTrigger(GameObject Actor)
    {
    }

    public override void ReverseEnd(GameObject Actor)
    {
        // Sets preTime to Duration, so the next UpdateTime steps from the end.
        SetAnimation(animationName, Duration);
    }

    /// <summary>
    /// For example, a non-looping 1.2 second animation in a 3 second item gives 1.2; a looping one
    /// always gives Duration.
    /// </summary>
    public float getRealDuration()
    {
        if (bLoop)
        {
            return Duration;
        }
        return Math.Min(spineDurantion, Duration);
    }

    public override void EditorPreUpdate()
    {
        if(bLoop == false)
        {
            if (Duration > getRealDuration())
            {
                Duration = getRealDuration();
            }
        }
    }
}

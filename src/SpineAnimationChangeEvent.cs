/*
 * Switches the Spine SkeletonAnimation of an actor track's first actor to a named animation. The
 * animator is found by walking from the actor's BaseEditorNode to the child named
 * PlayerSpineObjName and then to its PlayerSpineObjModelName child; resolving it also reads the
 * animation's length into spineDurantion. Trigger applies animationName with bLoop. In the editor,
 * UpdateTime re-triggers whenever the animator shows another animation and forces a LateUpdate; in
 * play mode, End pauses the animator. EditorPreUpdate shortens the clip to the animation's length
 * when the animation does not loop.
 */
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;

[DDirector.CutsceneItem("DAction", "Spine Animation Change", DDirector.CutsceneItemGenre.ActorAction)]
public class SpineAnimationChangeEvent : DDirector.DDirectorActorAction, DDirector.Helpers.IRevertable
{
    [HideInInspector] public SkeletonAnimation animator;
    [SerializeField] [HideInInspector]public string animationName = string.Empty;
    [SerializeField] private DDirector.RevertMode editorRevertMode;
    [SerializeField] private DDirector.RevertMode runtimeRevertMode;
    [HideInInspector]
    public float spineDurantion = 0;
    private string preAnimationName = string.Empty;
    private float preTime = -1.0f;
    public bool bLoop = true;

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
    /// <summary>
    /// Records the current animation name of the same Spine object that setAnimator resolves, with
    /// a check at each step. Returns an empty array if any step finds nothing.
    /// </summary>
    public DDirector.Helpers.RevertInfo[] CacheState()
    {
        List<DDirector.Helpers.RevertInfo> infos = new List<DDirector.Helpers.RevertInfo>();

        List<Transform> actors = GetActors();
        if (actors.Count > 0)
        {
            Transform actor = actors[0];
            if (actor)
            {
                BaseEditorNode model = actor.GetComponent<BaseEditorNode>();
                if (model)
                {
                    Transform spineTransform = model.transform.FindInChild(CutSceneUtility.PlayerSpineObjName);
                    if(spineTransform)
                    {
                        Transform spineObjTransform = spineTransform.Find(CutSceneUtility.PlayerSpineObjModelName);
                        if(spineObjTransform)
                        {
                            SkeletonAnimation skeletonAnimation = spineObjTransform.GetComponent<SkeletonAnimation>();
                            if (skeletonAnimation != null)
                            {
                                infos.Add(new DDirector.Helpers.RevertInfo(this, skeletonAnimation, "AnimationName", skeletonAnimation.AnimationName));
                            }
                        }
                    }
                }
            }
        }
        
        return infos.ToArray();
    }

    public override void Initialize()
    {
        // Resets preTime and drops the cached animator so that setAnimator looks it up again for
        // the current actor.
        preTime = -1.0f;
        animator = null;
        setAnimator();
    }

    void setSpineDuration()
    {
        if(animator)
        {
            // spineDurantion stays unchanged when the name is not in the skeleton data.
            var anim = animator.Skeleton.data.FindAnimation(animationName);
            if (anim != null)
            {
                spineDurantion = anim.duration;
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
        // Does nothing while an animator is cached; Initialize clears it to force a new lookup.
        if (animator == null)
        {
            List<Transform> actors = GetActors();
            if (actors.Count > 0)
            {
                Transform actor = actors[0];
                BaseEditorNode model = actor.GetComponent<BaseEditorNode>();
                if (model)
                {
                    Transform spineTransform = model.transform.FindInChild(CutSceneUtility.PlayerSpineObjName);
                    if (spineTransform)
                    {
                        Transform spineObjTransform = spineTransform.Find(CutSceneUtility.PlayerSpineObjModelName);
                        if (spineObjTransform)
                        {
                            animator = spineObjTransform.GetComponent<SkeletonAnimation>();
                            setSpineDuration();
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
            // preAnimationName keeps the animation that was playing before the switch.
            preAnimationName = animator.AnimationName;
            SetAnimation(animationName, 0.0f);
        }
    }

    void SetAnimation(string animationName, float time)
    {
        if (animator != null)
        {
            // An empty name, or one missing from the skeleton data, leaves the current animation
            // playing; preTime is still set.
            if (animationName.Length > 0)
            {
                var anim = animator.Skeleton.data.FindAnimation(animationName);
                if (anim != null)
                {
                    animator.SetAnimation(animationName, bLoop);
                }
            }
            preTime = time;
        }
    }

    void setStop()
    {
        if (animator != null && animationName.Length > 0)
        {
            // An animation named "dead" keeps running; any other animation is paused where it is.
            if(animator.AnimationName != "dead")
                animator.Pause = true;
        }
    }
    public override void End(GameObject Actor)
    {
        // Brings the editor state to the clip end first. In play mode this UpdateTime call does
        // nothing and only the pause applies.
        UpdateTime(Actor, Duration, 0.0f);
        if (Application.isPlaying)
        {
            setStop();
        }
    }
    public override void Stop(GameObject Actor)
    {
        // Only in the editor does this restart the animation and refresh it at time 0. In play
        // mode, Stop leaves the animator as it is.
        if (!Application.isPlaying)
        {
            SetAnimation(animationName, 0.0f);
            UpdateTime(Actor, 0.0f, 0.0f);
        }
    }
    public override void UpdateTime(GameObject Actor, float time, float deltaTime)
    {
        if (!Application.isPlaying)
        {
            // Re-applies animationName whenever the animator reports a different animation.
            if(animator != null && animator.AnimationName != animationName)
            {
                Trigger(Actor);
            }
            if (animator != null)
            {
                // Time is clamped to [0, Duration] and stored in preTime. LateUpdate is then
                // called directly to refresh the skeleton outside play mode.
                if (time < 0.0f)
                {
                    time = 0.0f;
                }
                else if (time > Duration)
                {
                    time = Duration;
                }
                animator.LateUpdate();
                preTime = time;
            }
        }        
    }

    public override void SetTime(GameObject Actor, float time, float deltaTime)
    {
        if (time >= 0f && time <= Duration)
        {
            UpdateTime(Actor, time, deltaTime);
        }
    }

    public override void ReverseTrigger(GameObject Actor)
    {
    }
    public override void ReverseEnd(GameObject Actor)
    {
        SetAnimation(animationName, Duration);
    }
    public float getRealDuration()
    {
        // A looping animation fills the whole clip; otherwise the result is the shorter of the
        // animation length and the clip length. Example: spineDurantion 1.2 and Duration 3 give
        // 1.2.
        if(bLoop)
        {
            return Duration;
        }
        return Mathf.Min(spineDurantion, Duration);
    }
    public override void EditorPreUpdate()
    {
        // Trims a non-looping clip to its animation's length; with the example above, Duration
        // becomes 1.2. Looping clips keep their length.
        if (!bLoop && Duration > getRealDuration())
        {
            Duration = getRealDuration();
        }
    }
}

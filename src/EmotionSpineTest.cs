/*
 * Layers a looping "stay" animation on Spine track 1 over the animation already on track 0, and
 * runs a timed curve phase when a Play method is called. During the phase, Update lowers the stay
 * track's alpha, sets track 0's time scale and stretches the y scale from three curves, then
 * restores the defaults once the last key of stayCurve is reached. The face methods first set a
 * one-shot animation on track 2 at zero alpha.
 */
using UnityEngine;

using Spine;
using Spine.Unity;
using DG.Tweening;

public class EmotionSpineTest : MonoBehaviour
{
    public SkeletonGraphic skeletonGraphic;
    TrackEntry originEntry;
    TrackEntry stayEntry;
    public AnimationCurve stayCurve;
    Keyframe[] keyframes;
    int length;
    public AnimationCurve staySpeedCurve;
    public AnimationCurve yScaleCurve;
    public float originSpeed;
    bool needCurve;
    Vector3 originScale;
    Vector3 scale;
    float tmp;
    float time;

    private void Start()
    {
        originEntry = skeletonGraphic.AnimationState.GetCurrent(0);
        
        skeletonGraphic.AnimationState.SetAnimation(1, "stay", true);
        stayEntry = skeletonGraphic.AnimationState.GetCurrent(1);
        // originSpeed is used as the stay track's resting alpha and as the baseline the curve
        // subtracts from.
        stayEntry.Alpha = originSpeed;

        keyframes = stayCurve.keys;
        length = stayCurve.length;

        originScale = transform.localScale;
    }

    private void Update()
    {
        if (needCurve)
        {
            time += Time.deltaTime;

            tmp = originSpeed;

            // With originSpeed 1 and a curve value of 0.3, alpha becomes 0.7; Max keeps it from
            // going below 0.
            tmp -= stayCurve.Evaluate(time);
            tmp = Mathf.Max(0, tmp);
            stayEntry.Alpha = tmp;
            
            originEntry.TimeScale = staySpeedCurve.Evaluate(time);

            scale = originScale;
            scale.y += yScaleCurve.Evaluate(time);
            transform.localScale = scale;

            // The phase lasts until the time of stayCurve's last key, cached in Start.
            if (time >= keyframes[length - 1].time)
            {
                time = 0f;
                needCurve = false;
                originEntry.TimeScale = 1f;
                stayEntry.Alpha = originSpeed;
                transform.localScale = Vector3.one;
            }
        }
    }

    public void PlayOrigin()
    {
        needCurve = true;
    }
    
    public void PlaySadFace()
    {
        skeletonGraphic.AnimationState.SetAnimation(2, "sad", false);
        TrackEntry te = skeletonGraphic.AnimationState.GetCurrent(2);
        te.Alpha = 0f;

        needCurve = true;
    }

    public void PlayAngryFace()
    {
        skeletonGraphic.AnimationState.SetAnimation(2, "angry", false);
        TrackEntry te = skeletonGraphic.AnimationState.GetCurrent(2);
        te.Alpha = 0f;

        needCurve = true;
    }
}

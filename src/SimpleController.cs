/*
 * Moves this object along a spline through a SplineController on it or its children, and passes
 * progress and the end of the run to caller callbacks. Start sets the controller to manual
 * playback in world units. StartMove applies the move settings, routes the controller's update and
 * end events to private handlers, then plays. StopMove, PauseMove and ResumeMove act on the
 * controller directly.
 */
using System;
using DCurve;
using DCurve.Controllers;
using UnityEngine;

[RequireComponent(typeof(SplineController))]
public class SimpleController : MonoBehaviour
{
    /// <summary>
    /// Set by StartMove and cleared when the end is reached; updates are forwarded only while true.
    /// </summary>
    private bool start = false;
    private Action<float> moveUpdate;
    private Action moveEnd;
    
    public enum MoveSpace
    {
        Absolute,
        Relative
    };
    
    void Start()
    {
        var target = gameObject.GetComponentInChildren<SplineController>();
        target.PlayAutomatically = false;
        target.PositionMode = CurvePositionMode.WorldUnits;
    }
    
    // Update is called once per frame
    void Update()
    {

    }

    public void StartMove(CurveSpline Spline, MoveSpace moveType, float initPosition, float speed, Action<float> moveUpdate, Action moveEnd, CurveClamping clamping = CurveClamping.Clamp,bool changeRotationWithPath = false)
    {
        var target = gameObject.GetComponentInChildren<SplineController>();
        target.Spline = Spline;
        // MoveSpace matches Unity's Space by number: Absolute (0) becomes World, Relative (1)
        // becomes Self.
        target.Space = (Space)moveType;
        target.Speed = speed;
        target.Clamping = clamping;
        // Turns a 0..1 fraction into world units, e.g. 0.25 on a 40-unit spline gives 10.
        target.InitialPosition = initPosition * target.Length;
        if (changeRotationWithPath)
        {
            target.OrientationMode = CurveController.OrientationModeEnum.Orientation;
        }
        else
        {
            target.OrientationMode = CurveController.OrientationModeEnum.None;
        }
        target.onUpdate = percent => { onUpdate(percent); };
        // A fresh event object drops listeners from earlier StartMove calls, so onEnd is not added
        // twice.
        target.OnEndReached = new CurveSplineMoveEvent();
        target.OnEndReached.AddListener(args => { onEnd(); });
        this.moveUpdate = moveUpdate;
        this.moveEnd = moveEnd;
        target.Stop();
        target.Prepare();
        target.Play();
        start = true;
    }

    private void onUpdate(float percent)
    {
        if (start && moveUpdate != null)
        {
            moveUpdate(percent);
        }
    }

    private void onEnd()
    {
        start = false;
        if (moveEnd != null)
        {
            moveEnd();
        }
    }

    /// <summary>
    /// Leaves start and the callbacks set and does not call moveEnd.
    /// </summary>
    public void StopMove()
    {
        var target = gameObject.GetComponentInChildren<SplineController>();
        target.Stop();
        target.Prepare();
    }

    public void PauseMove()
    {
        var target = gameObject.GetComponentInChildren<SplineController>();
        target.Stop();
    }

    public void ResumeMove()
    {
        var target = gameObject.GetComponentInChildren<SplineController>();
        target.Play();
    }

    public bool IsPlay()
    {
        var target = gameObject.GetComponentInChildren<SplineController>();
        return target.IsPlaying;
    }

    public void clear()
    {
        moveUpdate =null;
        moveEnd = null;
    }

}

/*
 * Dollies the cutscene camera along its own forward axis by distance over the event's duration,
 * keeping its rotation. Initialize finds the camera once. Trigger stores the start position and
 * the end point. LateUpdate blends between them through Curver and applies the result with
 * SetCameraNode, and UpdateTime calls it directly outside play mode. End snaps to the end point.
 * CacheState records only the camera fixed node's position, since rotation is never changed here.
 */
using System.Collections.Generic;
using DDirector;
using UnityEngine;

[CutsceneItem("DAction", "Camera Pull", CutsceneItemGenre.GlobalEvent)]
public class CameraPullEvent : DDirectorGlobalAction, DDirector.Helpers.IRevertable
{
    #region IRevertable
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
        // Looks up the camera before recording, so the saved state matches the scene at cache
        // time.
        initialize();

        List<DDirector.Helpers.RevertInfo> result = new List<DDirector.Helpers.RevertInfo>();

        Transform cameraFixedNode = CutSceneUtility.GetCameraFixedNode();
        if (cameraFixedNode != null)
        {
            result.Add(new DDirector.Helpers.RevertInfo(this, cameraFixedNode, "position", cameraFixedNode.position));
        }
        return result.ToArray();
    }
    #endregion
    public float distance = 0;
    public AnimationCurve Curver = AnimationCurve.Linear(0, 0, 1, 1);
    private GameObject camera;
    private GameObject cameraRoot;

    private Vector3 revrtPos;
    private Vector3 targetPos;
    private float time = -1.0f;
    private float deltaTime = -1.0f;
    private float lateTime = -1.0f;
    private float lateDeltaTime = -1.0f;

    private void initialize()
    {
        camera = GameObject.Find(CutSceneUtility.CameraName);
        cameraRoot = GameObject.Find(CutSceneUtility.Animation_CameraRoot);
    }

    public override void Initialize()
    {
        // Skips the scene lookup once the camera has been found.
        if(camera != null)
        {
            return;
        }
        initialize();
    }

    public override void Trigger()
    {
        if (camera != null)
        {
            revrtPos = camera.transform.position;
            // For example, a camera at (0, 3, -8) facing (0, 0, 1) with distance 2 ends at (0, 3,
            // -6). A negative distance pulls the camera back instead.
            targetPos = camera.transform.position + camera.transform.forward * distance;
        }
    }

    public override void UpdateTime(float time, float deltaTime)
    {
        this.time = time;
        this.deltaTime = deltaTime;

        if (!Application.isPlaying)
        {
            LateUpdate();
        }          
    }

    public void LateUpdate()
    {
        // These fields start at -1, so the first call always applies a position. Later calls with
        // an unchanged time and deltaTime do nothing.
        if (time != lateTime || deltaTime != lateDeltaTime)
        {
            if (camera != null)
            {
                var per = time / duration;
                var curveTime = Curver.Evaluate(per);
                Vector3 target = Vector3.Lerp(revrtPos, targetPos, curveTime);
                // Reads the camera's current rotation each time, so this event moves position
                // only.
                CutSceneUtility.SetCameraNode(target, camera.transform.rotation);
            }
            
            lateTime = time;
            lateDeltaTime = deltaTime;
        }
    }
    public override void End()
    {
        if (camera != null)
        {
            // Places the node at the exact end point, whatever the curve's final value.
            CutSceneUtility.SetCameraNode(targetPos, camera.transform.rotation);
        }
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
        // Only times within 0 to Duration are applied. Other times leave the camera untouched.
        if (time >= 0.0f && time <= Duration)
        {
            UpdateTime(time, deltaTime);
        }
    }

    public override void Stop()
    {
        revert();
    }

    private void revert()
    {
    }
}

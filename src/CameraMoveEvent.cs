/*
 * Moves the cutscene camera from its current view to a framing of a target over the event's
 * duration, easing along Curver. initialize finds the camera and resolves lookAtTarget and the
 * destination pose. With cameraTo set, the destination sits at an offset from the first attacker's
 * player center and looks at it; otherwise it is the battle root's start camera. Trigger captures
 * the starting pivot, distance and rotation. LateUpdate blends from those toward the destination
 * through SetCameraNode, and UpdateTime calls it directly outside play mode. End snaps to the
 * final pose, and CacheState records the camera fixed node's position and rotation for reverting.
 */
using System.Collections.Generic;
using DDirector;
using UnityEngine;

[CutsceneItem("DAction", "Camera Move", CutsceneItemGenre.GlobalEvent)]
public class CameraMoveEvent : DDirectorGlobalAction, DDirector.Helpers.IRevertable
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

    /// <summary>
    /// Runs initialize first so lookAtTarget reflects the current scene. It records the fixed
    /// node's pose only when both that node and a target exist, otherwise it returns an empty
    /// array.
    /// </summary>
    public DDirector.Helpers.RevertInfo[] CacheState()
    {
        initialize();

        List<DDirector.Helpers.RevertInfo> result = new List<DDirector.Helpers.RevertInfo>();


        Transform cameraFixedNode = CutSceneUtility.GetCameraFixedNode();
        if (cameraFixedNode != null && lookAtTarget != null)
        {
            result.Add(new DDirector.Helpers.RevertInfo(this, cameraFixedNode, "position", cameraFixedNode.position));
            result.Add(new DDirector.Helpers.RevertInfo(this, cameraFixedNode, "rotation", cameraFixedNode.rotation));
        }

        return result.ToArray();

    }
    #endregion

    /// <summary>
    /// These offsets are added to the target's world position to place the destination when
    /// cameraTo is set. With the defaults, a target at (2, 0, 5) gives a destination of (2, 3.5,
    /// -3).
    /// </summary>
    public float CameraX = 0.0f;
    public float CameraY = 3.5f;
    public float CameraZ = -8.0f;
    private GameObject camera;
    private GameObject cameraRoot;       
    /// <summary>
    /// Maps normalized time (0 to 1) to the blend factor used for pivot, rotation and distance
    /// alike.
    /// </summary>
    public AnimationCurve Curver = AnimationCurve.EaseInOut(0, 0, 1, 1);
    
    public bool cameraTo = true;

    private float rotationChange = 0.3f;

    private Vector3 MoveToPostion;
    private Quaternion MoveToRotation;
    private Transform lookAtTarget;
    private float startDistance;
    private float endDistance;
    private Quaternion startRotate;
    private Quaternion endRotate;
    private Vector3 startTargetPos;
    private Vector3 endTargetPos;
    private Quaternion rotaitionValue;

    /// <summary>
    /// These start at -1 so that the first LateUpdate always sees a change and moves the camera.
    /// </summary>
    private float time = -1.0f;
    private float deltaTime = -1.0f;
    private float lateTime = -1.0f;
    private float lateDeltaTime = -1.0f;
    private bool isTrigger;

    private void initialize()
    {
        camera = GameObject.Find(CutSceneUtility.CameraName);
        cameraRoot = GameObject.Find(CutSceneUtility.Animation_CameraRoot);
        if (cameraTo)
        {

            var battleRoot = CutSceneUtility.GetBattleRoot();
            if (battleRoot)
            {
                var cutSceneData = CutSceneUtility.GetCutSceneData(true);
                if (cutSceneData)
                {
                    lookAtTarget = CutSceneUtility.getPlayerCenter(battleRoot.gameObject, cutSceneData.Attack[0]);
                    if (lookAtTarget)
                    {
                        // A temporary object lets Transform.LookAt compute the destination
                        // rotation. DestroyImmediate removes it at once, so nothing is left in the
                        // scene, even outside play mode.
                        var go = new GameObject();
                        go.transform.position = new Vector3(lookAtTarget.position.x + CameraX, lookAtTarget.position.y + CameraY, lookAtTarget.position.z + CameraZ);
                        go.transform.rotation = lookAtTarget.rotation;
                        go.transform.localScale = lookAtTarget.localScale;
                        go.transform.LookAt(lookAtTarget);
                        MoveToPostion = go.transform.position;
                        MoveToRotation = go.transform.rotation;
                        GameObject.DestroyImmediate(go);
                    }
                }
            }
        }
        else
        {
            var battleRoot = CutSceneUtility.GetBattleRoot();
            if (battleRoot)
            {
                lookAtTarget = CutSceneUtility.getStartCameraCenter(battleRoot.gameObject);
                var camTransform = CutSceneUtility.getStartCamera(battleRoot.gameObject);
                if (camTransform)
                {
                    MoveToPostion = camTransform.position;
                    MoveToRotation = camTransform.rotation;
                }
            }
        }
    }

    public override void Initialize()
    {
        // Resolving is skipped once both the camera and the target are found. Clearing either one
        // forces a fresh lookup.
        if(camera != null && lookAtTarget != null)
        {
            return;
        }
        initialize();
    }

    private void setPositionAndRotation(float timePercent)
    {
        // Until Trigger has captured start values, nothing is moved.
        if (!isTrigger) return;
        timePercent = Curver.Evaluate(timePercent);
        Vector3 currnecTargetPos = Vector3.Lerp(startTargetPos, endTargetPos, timePercent);
        Quaternion currentRotate = Quaternion.Lerp(startRotate, endRotate, timePercent);
        float dis = startDistance + (endDistance - startDistance) * timePercent;
        // The camera is placed dis units behind the pivot along its current rotation, so it always
        // faces the blended pivot. At factor 0 this reproduces the starting camera: startTargetPos
        // minus forward times startDistance.
        Vector3 v = currentRotate * Vector3.forward * -1;
        var pv = v * dis + currnecTargetPos;

        CutSceneUtility.SetCameraNode(pv, currentRotate);

    }
  
    public override void Trigger()
    {
        if (camera != null && lookAtTarget != null)
        {
            // Gives the distance along the camera's forward axis needed to reach the target's z
            // plane. For example, a camera at z = -10 facing forward with z = 1 and a target at z
            // = 0 give a distance of 10.
            startDistance = (lookAtTarget.position.z - camera.transform.position.z) / camera.transform.forward.z;
            endDistance = Vector3.Distance(MoveToPostion, lookAtTarget.position);
            startRotate = camera.transform.rotation;
            endRotate = MoveToRotation;

            // The starting pivot is the point on the camera's view ray at that distance, so the
            // blend begins exactly from the current view.
            startTargetPos = camera.transform.position + camera.transform.forward * startDistance;
            endTargetPos = lookAtTarget.position;
            isTrigger = true;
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
        // Recomputes only when time or deltaTime changed since the last pass, so repeated calls
        // for the same frame do no work.
        if (time != lateTime || deltaTime != lateDeltaTime)
        {
            if (camera != null && lookAtTarget != null)
            {
                // For example, time 0.5 and duration 2 give 0.25, which is then mapped through
                // Curver.
                float per = (time / duration);
                setPositionAndRotation(per);
            }

            lateTime = time;
            lateDeltaTime = deltaTime;
        }
    }

    public override void End()
    {
        if (camera != null && lookAtTarget != null)
        {
            // Uses LookAt to derive the final rotation. It then zeroes the camera's local pose and
            // hands that position and rotation to the camera node instead.
            camera.transform.position = MoveToPostion;
            camera.transform.LookAt(lookAtTarget);
            var rotation1 = camera.transform.rotation;
            camera.transform.localPosition = Vector3.zero;
            camera.transform.localRotation = Quaternion.identity;

            CutSceneUtility.SetCameraNode(MoveToPostion, rotation1);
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
        // Times outside 0 to Duration are ignored, so scrubbing past either end leaves the camera
        // as it was.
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

/*
 * A timed cutscene action that blends the camera node from its current pose to a target pose over
 * the action's duration. Trigger picks the target pose by mode, either the start camera child or
 * an offset point facing an attacker or defender, and captures two poses: the start pose from the
 * scene camera found by name, and the end pose from that target. UpdateTime and SetTime store the
 * current time. LateUpdate turns time/duration into a blend factor and writes the interpolated
 * pose through SetCameraNode. In edit mode UpdateTime applies the pose at once; otherwise the pose
 * only changes when LateUpdate is called. End snaps the camera to the captured end pose.
 */
using DDirector;
using System.Collections.Generic;
using DDirector.Helpers;
using UnityEngine;

[CutsceneItem("DAction", "Camera Change Time", CutsceneItemGenre.GlobalItem), System.Serializable]
public class CameraChangeTimeEvent : DDirectorGlobalAction, IRevertable
{
    public float CameraX = 0.0f;
    public float CameraY = 0.0f;
    public float CameraZ = 0.0f;

    /// <summary>
    /// These are set only in Trigger. They are plain struct copies, so they stay fixed even after
    /// the temporary object is destroyed.
    /// </summary>
    private Quaternion startRotate, endRotate;
    private Vector3 startTargetPos, endTargetPos;

    public enum CameraChangeMode
    {
        changeToAttack,
        changeToAttacked,
        changeToStart,
        changeToAttack2,
        changeToAttack3,
        changeToAttack4,
        changeToAttack5,
        changeToAttacked2,
        changeToAttacked3,
        changeToAttacked4,
        changeToAttacked5,
    }

    public CameraChangeMode mode;

    bool isTriggered = false;

    /// <summary>
    /// A value of -1 means no time has been received yet. lateTime and lateDeltaTime hold the last
    /// values that were applied, so LateUpdate can skip repeated work when neither value has
    /// changed.
    /// </summary>
    float time = -1;
    float deltaTime = -1;

    float lateTime = -1;
    float lateDeltaTime = -1;

    [SerializeField]
    DDirector.RevertMode editorRevertMode;
    [SerializeField]
    DDirector.RevertMode runtimeRevertMode;
    public RevertMode EditorRevertMode
    {
        get {
            return this.editorRevertMode;
        }

        set {
            this.editorRevertMode = value;
        }
    }

    public RevertMode RuntimeRevertMode
    {
        get {
            return this.runtimeRevertMode;
        }

        set {
            this.runtimeRevertMode = value;
        }
    }


    public RevertInfo[] CacheState()
    {
        List<RevertInfo> infos = new List<RevertInfo>();

        Transform tr = CutSceneUtility.GetCameraFixedNode();
        if (tr) {
            infos.Add(new RevertInfo(this, tr, "position", tr.position));
            infos.Add(new RevertInfo(this, tr, "rotation", tr.rotation));
            infos.Add(new RevertInfo(this, tr, "localScale", tr.localScale));
        }

        return infos.ToArray();
    }


    /// <summary>
    /// 開始時
    /// </summary>
    public override void Trigger()
    {
        CutSceneData cutSceneData = CutSceneUtility.GetCutSceneData(true);
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        AnimationRoot animationRoot = CutSceneUtility.GetAnimationRoot();

        if (cutSceneData != null && battleRoot) {
            GameObject tmpGo = null;
            Transform cahngeTr = null;
            if (mode == CameraChangeMode.changeToStart) {
                // Unlike an instant change, start mode does not move the camera here. The child's
                // pose becomes the end of the blend.
                cahngeTr = battleRoot.transform.FindInChild(CutSceneUtility.StartCameraTransformName);
            } else {
                Transform targetTr = null;

                // 攻撃側がいるか
                System.Func<int, Transform> IsExistTargetOnAttcker = (index) => {
                    Transform tr = null;
                    if (animationRoot) {
                        tr = CutSceneUtility.getAttackPlayerCenter(animationRoot.gameObject, (CutSceneAnimationPlay.AttackPos)index);
                    } else if (battleRoot && index < cutSceneData.Attack.Count) {
                        tr = CutSceneUtility.getPlayerCenter(battleRoot.gameObject, cutSceneData.Attack[index]);
                    }
                    return tr;
                };

                // 被攻撃側がいるか
                System.Func<int, Transform> IsExistTargetOnDefender = (index) => {
                    Transform tr = null;
                    if (animationRoot) {
                        tr = CutSceneUtility.getAttackedPlayerCenter(animationRoot.gameObject, (CutSceneAnimationPlay.AttackedPos)index);
                    } else if (battleRoot) {
                        tr = CutSceneUtility.getPlayerCenter(battleRoot.gameObject, cutSceneData.Attacked[index]);
                    }
                    return tr;
                };


                if (mode == CameraChangeMode.changeToAttack) {
                    targetTr = IsExistTargetOnAttcker(0);
                } else if (mode == CameraChangeMode.changeToAttack2) {
                    targetTr = IsExistTargetOnAttcker(1);
                } else if (mode == CameraChangeMode.changeToAttack3) {
                    targetTr = IsExistTargetOnAttcker(2);
                } else if (mode == CameraChangeMode.changeToAttack4) {
                    targetTr = IsExistTargetOnAttcker(3);
                } else if (mode == CameraChangeMode.changeToAttack5) {
                    targetTr = IsExistTargetOnAttcker(4);
                } else if (mode == CameraChangeMode.changeToAttacked && cutSceneData.Attacked.Count > 0) {
                    targetTr = IsExistTargetOnDefender(0);
                } else if (mode == CameraChangeMode.changeToAttacked2 && cutSceneData.Attacked.Count > 1) {
                    targetTr = IsExistTargetOnDefender(1);
                } else if (mode == CameraChangeMode.changeToAttacked3 && cutSceneData.Attacked.Count > 2) {
                    targetTr = IsExistTargetOnDefender(2);
                } else if (mode == CameraChangeMode.changeToAttacked4 && cutSceneData.Attacked.Count > 3) {
                    targetTr = IsExistTargetOnDefender(3);
                } else if (mode == CameraChangeMode.changeToAttacked5 && cutSceneData.Attacked.Count > 4) {
                    targetTr = IsExistTargetOnDefender(4);
                }

                if (targetTr) {
                    tmpGo = new GameObject();
                    tmpGo.transform.position = new Vector3(targetTr.position.x + battleRoot.CameraX + CameraX, targetTr.position.y + battleRoot.CameraY + CameraY, targetTr.position.z + battleRoot.CameraZ + CameraZ);
                    tmpGo.transform.rotation = targetTr.rotation;
                    // The scale is copied, but only position and rotation are read from this
                    // object later.
                    tmpGo.transform.localScale = targetTr.localScale;
                    tmpGo.transform.LookAt(targetTr);

                    cahngeTr = tmpGo.transform;
                }

            }

            if (cahngeTr) {

                // The start pose is read from the scene camera object by name, not from the fixed
                // node that CacheState records. If the camera is not found, nothing is captured
                // and isTriggered stays false, so later updates do nothing.
                var sceneCamera = GameObject.Find(CutSceneUtility.CameraName);

                if (sceneCamera) {
                    // カメラの角度
                    startRotate = new Quaternion(sceneCamera.transform.rotation.x, sceneCamera.transform.rotation.y, sceneCamera.transform.rotation.z, sceneCamera.transform.rotation.w);
                    endRotate = new Quaternion(cahngeTr.rotation.x, cahngeTr.rotation.y, cahngeTr.rotation.z, cahngeTr.rotation.w);

                    // カメラのTarget座標
                    startTargetPos = new Vector3(sceneCamera.transform.position.x, sceneCamera.transform.position.y, sceneCamera.transform.position.z);
                    endTargetPos = new Vector3(cahngeTr.position.x, cahngeTr.position.y, cahngeTr.position.z);


                    // The temporary object is destroyed only after its position and rotation have
                    // been copied into endTargetPos and endRotate.
                    if (tmpGo) {
                        GameObject.DestroyImmediate(tmpGo);
                    }

                    isTriggered = true;
                }
            }
        }
    }

    /// <summary>
    /// 毎フレーム時間情報を書き換える
    /// </summary>
    /// <param name="time"></param>
    /// <param name="deltaTime"></param>
    public override void UpdateTime(float time, float deltaTime)
    {
        this.time = time;
        this.deltaTime = deltaTime;

        // In edit-mode preview, the blended pose is applied immediately on each time update.
        if (!Application.isPlaying) {
            LateUpdate();
        }
    }

    public void LateUpdate()
    {
        // Exact float comparison: any change in time or deltaTime triggers a recompute.
        if (this.time != lateTime || deltaTime != lateDeltaTime) {
            // Example: at time 0.5 with a duration of 2, the factor is 0.25, so the camera sits a
            // quarter of the way from the start pose to the end pose.
            float timePercent = this.time / this.duration;

            /// カメラの位置変更
            setPositionAndRotation(timePercent);

            lateTime = time;
            lateDeltaTime = deltaTime;
        }
    }

    private void setPositionAndRotation(float timePercent)
    {
        if (!isTriggered) {
            return;
        }

        // Vector3.Lerp and Quaternion.Lerp clamp the factor to the range 0–1, so overshooting
        // times hold at the end pose. Each pose is computed from the fixed endpoints and does not
        // build up from frame to frame.
        Vector3 targetV = Vector3.Lerp(startTargetPos, endTargetPos, timePercent);
        Quaternion cameraQ = Quaternion.Lerp(startRotate, endRotate, timePercent);

        CutSceneUtility.SetCameraNode(targetV, cameraQ);
    }


    /// <summary>
    /// Stopping leaves the camera at whatever blended pose it last reached.
    /// </summary>
    public override void Stop()
    {
    }


    public override void SetTime(float time, float deltaTime)
    {
        // Times outside 0 to Duration are ignored, so the last in-range pose stays in place until
        // End runs.
        if (time >= 0 && time <= base.Duration) {
            UpdateTime(time, deltaTime);
        }
    }

    public override void End()
    {
        // Snaps to the exact end pose in case the last update fell before the duration ended.
        if (isTriggered) {
            CutSceneUtility.SetCameraNode(endTargetPos, endRotate);
        }
    }

}

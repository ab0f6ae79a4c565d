/*
 * A cutscene event that, when triggered, snaps the cutscene camera node to a pose chosen by mode.
 * The pose is either the start camera transform under the battle root, or a point offset from an
 * attacker's or defender's center that faces that center. CacheState records the fixed camera
 * node's position, rotation and scale so they can be restored according to the editor and runtime
 * revert modes. Trigger looks up the cutscene data, battle root and animation root on every call,
 * and does nothing unless both the data and the battle root exist.
 */
using DDirector;
using System.Collections.Generic;
using DDirector.Helpers;
using UnityEngine;

[CutsceneItem("DAction", "Camera Change", CutsceneItemGenre.GlobalItem), System.Serializable]
public class CameraChangeEvent : DDirectorGlobalEvent, IRevertable
{
    /// <summary>
    /// Offset added on top of the battle root's own CameraX/Y/Z, so the camera lands at target
    /// position + battle root offset + this offset.
    /// </summary>
    public float CameraX = 0.0f;
    public float CameraY = 0.0f;
    public float CameraZ = 0.0f;

    /// <summary>
    /// Unity serializes enum fields by their integer value, so inserting or reordering members
    /// would change what saved cutscenes select. Trigger maps each member to an index explicitly
    /// and never uses these integer values as indices.
    /// </summary>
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

    /// <summary>
    /// Returns an empty array when no fixed camera node exists; otherwise it returns three entries
    /// keyed by the property names "position", "rotation" and "localScale".
    /// </summary>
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


    public override void Reverse()
    {
    }


    /// <summary>
    /// 開始時
    /// </summary>
    public override void Trigger()
    {
        CutSceneData cutSceneData = CutSceneUtility.GetCutSceneData(true);
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        AnimationRoot animationRoot = CutSceneUtility.GetAnimationRoot();

        // When the data or the battle root is missing, the camera is left untouched and
        // isTriggered stays false.
        if (cutSceneData != null && battleRoot) {
            GameObject tmpGo = null;
            Transform cahngeTr = null;
            if (mode == CameraChangeMode.changeToStart) {
                // Start mode copies the named child's position and rotation straight onto the
                // camera node, with no offset and no LookAt.
                cahngeTr = battleRoot.transform.FindInChild(CutSceneUtility.StartCameraTransformName);
                CutSceneUtility.SetCameraNode(cahngeTr.position, cahngeTr.rotation);
            } else {
                Transform targetTr = null;

                // 攻撃側がいるか
                System.Func<int, Transform> IsExistTargetOnAttcker = (index) => {
                    Transform tr = null;
                    if (animationRoot) {
                        tr = CutSceneUtility.getAttackPlayerCenter(animationRoot.gameObject, (CutSceneAnimationPlay.AttackPos)index);
                    } else if (battleRoot) {
                        // Without an AnimationRoot the index goes into Attack only when it has
                        // at least index+1 entries.
                        if (index < cutSceneData.Attack.Count) {
                            tr = CutSceneUtility.getPlayerCenter(battleRoot.gameObject, cutSceneData.Attack[index]);
                        }
                    }
                    return tr;
                };

                // 被攻撃側がいるか
                System.Func<int, Transform> IsExistTargetOnDefender = (index) => {
                    Transform tr = null;
                    if (animationRoot) {
                        // Same as the attacker lookup, but the index is cast to AttackedPos. The
                        // caller has already checked that Attacked.Count is large enough.
                        tr = CutSceneUtility.getAttackedPlayerCenter(animationRoot.gameObject, (CutSceneAnimationPlay.AttackedPos)index);
                    } else if (battleRoot) {
                        tr = CutSceneUtility.getPlayerCenter(battleRoot.gameObject, cutSceneData.Attacked[index]);
                    }
                    return tr;
                };


                // Defender modes check Attacked.Count first, attacker modes check Attack only
                // without an AnimationRoot; a mode with too few entries leaves targetTr null and
                // the camera stays where it is.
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

                // Example: with a target at (1,0,2), a battle root offset of (0,3,-5) and an event
                // offset of (0,1,0), the camera sits at (1,4,-3). LookAt then sets the final
                // rotation so the camera faces the target's position.
                if (targetTr) {
                    // A temporary object serves only to compute the LookAt rotation.
                    // DestroyImmediate is used because it also works in edit mode.
                    tmpGo = new GameObject();
                    tmpGo.transform.position = new Vector3(targetTr.position.x + battleRoot.CameraX + CameraX, targetTr.position.y + battleRoot.CameraY + CameraY, targetTr.position.z + battleRoot.CameraZ + CameraZ);
                    tmpGo.transform.rotation = targetTr.rotation;
                    tmpGo.transform.localScale = Vector3.one;
                    tmpGo.transform.LookAt(targetTr);

                    cahngeTr = tmpGo.transform;
                }

                // cahngeTr is still null when no target was found, and in that case the camera
                // node is not moved.
                if (cahngeTr) {
                    CutSceneUtility.SetCameraNode(cahngeTr.position, cahngeTr.rotation);
                }

                if (tmpGo) {
                    GameObject.DestroyImmediate(tmpGo);
                }
            }

            isTriggered = true;
        }
    }


    /// <summary>
    /// Stopping simply runs Reverse.
    /// </summary>
    public override void Stop()
    {
        Reverse();
    }
}

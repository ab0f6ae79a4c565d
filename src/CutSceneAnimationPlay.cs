/*
 * A CutScenePlay whose root is the scene's AnimationRoot rather than the BattleRoot. preHandle
 * creates that root from CutSceneData.animationRoot when none exists. It then hides the target
 * slot nodes, which are found by their AttackedPos names, when the data's Attacked list has no
 * entry for them.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Linq;

public class CutSceneAnimationPlay : CutScenePlay
{
    [HideInInspector]
    public string startAniName;
    [HideInInspector]
    public int AttackNum = 1;//施法生物数量
    [HideInInspector]
    public int AttackedNum = 1;//目标生物数量
    [HideInInspector]
    public List<AttackedPosData> attackedPos = new List<AttackedPosData>();//目标生物摆放位子
    public enum AttackPos {//施法生物摆放位子
        Attack_1,
        Attack_2,
        Attack_3,
        Attack_4,
        Attack_5,
    }
    public enum AttackedPos
    {//目标生物摆放位子
        Attacked_1,
        Attacked_2,
        Attacked_3,
        Attacked_4,
        Attacked_5,

    }
    [Serializable]
    public struct AttackedPosData
    {
        public Vector3 pos;
    }
    string AnimationRootPath = string.Empty;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override GameObject getRoot()
    {
        AnimationRoot root = CutSceneUtility.GetAnimationRoot();
        if (root)
        {
            return root.gameObject;
        }
        return null;
    }
    
    public override void preHandle(bool isRunTime)
    {
        GameObject root = getRoot();
        if (root == null)
        {
            CutSceneData data = CutSceneUtility.GetCutSceneData(isRunTime);
            if (data && data.animationRoot)
            {
                GameObject newGameObject = GameObject.Instantiate(data.animationRoot) as GameObject;
                newGameObject.name = CutSceneUtility.animationRoot;
                CutSceneUtility.changeToAnimationRoot(true);
            }
        }
        // root was captured before any instantiation, so at run time this runs only when the root
        // was just created; in edit mode it runs on every call.
        if (!isRunTime || isRunTime && root == null)
        {
            root = getRoot();
            CutSceneData data1 = CutSceneUtility.GetCutSceneData(isRunTime);
            if (attackedPos != null && root != null)
            {
                // The loop length comes from attackedPos, and node names come from AttackedPos.
                // With attackedPos holding 5 entries and Attacked holding 2, the loop hides
                // Attacked_3 to Attacked_5 (i = 2 to 4).
                for (int i = 0; i < (attackedPos as List<AttackedPosData>).Count; i++)
                {
                    AttackedPos posEnum = (AttackedPos)i;
                    string name = posEnum.ToString();
                    Transform selectNode = MyExtensions.FindInChild(root.transform, name);
                    // Nodes that have a matching Attacked entry are left as they are; nothing here
                    // shows them again.
                    if (selectNode && data1.Attacked.Count <= i)
                    {
                        selectNode.gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}

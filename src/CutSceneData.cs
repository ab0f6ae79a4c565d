/*
 * Inspector data for one battle cutscene sequence: the prefab paths that BattleRoot plays in
 * order, the caster and target camps, and an optional animation root prefab.
 */
using DDirector;
using System.Collections.Generic;
using System;
using UnityEngine;
/// <summary>
/// Cut scene data.摄像机信息
/// </summary>
public class CutSceneData : MonoBehaviour
{
    public UnityEngine.GameObject animationRoot;
    [HideInInspector]
    public List<string> Cutscenes;//CutScene路径
    [HideInInspector]
    public List<Camp> Attack = new List<Camp>();//施法者
    [HideInInspector]
    public List<Camp> Attacked = new List<Camp>();//目标
    public enum CutSceneCamp
    {
        Friend,
        Enemy,
    }
    public enum CampPosition
    {
        position1 = 1,
        position2 = 2,
        position3 = 3,
        position4 = 4,
        position5 = 5,
    }
    [Serializable]
    public struct Camp
    {
        public CutSceneCamp camp;//阵营
        public CampPosition pos;//位置
        public override string ToString()
        {
            // The enum hash is its underlying value, so Enemy at position3 gives "Enemy_3".
            return camp.ToString() + "_" + pos.GetHashCode();
        }
    };

}

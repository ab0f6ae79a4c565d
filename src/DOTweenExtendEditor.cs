/*
 * Serializable data types for UI animations. UIAnimationAssetData holds one animation entry's
 * settings, and UIDataContainer wraps a list of those entries. DOTweenItem holds runtime state for
 * one animated Transform, including its DOTween Tweener, and links to parent and child items to
 * form a tree.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;
    [Serializable]
    public class DOTweenItem
    {
        public DOTweenItem parent;
        public Transform trans;
        public Tweener tweener;
        public UIAnimationAssetData data;
        public bool isStarted;
        public bool isCompeleted;
        public Vector3 oriVec3;
        public Vector3 endVec3;
        public float oriValues;
        public float endValues;
        public int index;
        /// <summary>
        /// Graphics whose alpha is tweened between alphaStartTime and alphaEndTime.
        /// </summary>
        public Graphic[] graphics;
        public float alphaStartTime;
        public float alphaEndTime;
        public float curTime;
        /// <summary>
        /// Starts as an empty list so children can be added without a null check.
        /// </summary>
        public List<DOTweenItem> childs = new List<DOTweenItem>();
    }
#region
    [Serializable]
    public class UIAnimationAssetData
    {
        public int id;
        public string path;//路径
        public int parentId;//序列父ID
        public StartType startType;//触发时间类型
        public UIAnimationType animationType;//类型
        public UIAnimationEffect animationEffect;//效果
        public Vector3 startValue;//起始值
        public Vector3 endValue;//终止值
        public float durationTime;//动画时长
        public float startAlpha;//起始值
        public float endAlpha; //终止值
        public float startTime; //开始时间
        public int loopNum;//循环次数
        public Ease tweenEase;//运动指数

    }

    [Serializable]
    public class UIDataContainer
    {
        public List<UIAnimationAssetData> datas;
    }
#endregion

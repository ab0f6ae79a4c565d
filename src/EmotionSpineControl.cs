/*
 * Layers emotion animations over a base Spine animation on a SkeletonGraphic and drives a short
 * timed transition after each emotion change. InitTracks must run first: it indexes the skeleton's
 * animations by name, starts the base and resting-emotion tracks, and loads a MotionCurve asset
 * whose three curves drive Update. PlaySpineEmotion puts an emotion on track 2 and starts a curve
 * run. During the run Update fades the resting track, changes the base track's speed and stretches
 * the y scale until the last stayCurve key time, then restores them. PlaySpineOtherEmotion stacks
 * emotions on a rotating track index without a curve run.
 */
using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// 主要表情动画播放
/// </summary>
public class EmotionSpineControl : MonoBehaviour
{

    #region Variable_Components
    //Spine 主要内容
    private SkeletonGraphic skeletonGraphic;
    //贮存动画
    private Dictionary<string, Spine.Animation> spineAnimationDic = new Dictionary<string, Spine.Animation>();
    //动画状态
    private Spine.AnimationState animationState;
    //MAIN 最底层进入
    private Spine.TrackEntry originEntry;
    //表情 中间层
    private Spine.TrackEntry stayEntry;
    /// <summary>
    /// 2-n span this layer 专门用来播异动画
    /// </summary>
    /// <value></value>
    private int starCurr = 1;
    #endregion
    //播放渲染相关  表情动画
    public AnimationCurve stayCurve;
    public AnimationCurve staySpeedCurve;
    public AnimationCurve yScaleCurve;
    /// <summary>
    /// This is the alpha the resting-emotion track returns to after a curve run; InitTracks
    /// overwrites it with track2Alpha.
    /// </summary>
    private float defaultStayAlpha = 0.7f;
    private Keyframe[] keyframes;
    private int length;
    /// <summary>
    /// This is the starting alpha for the fade in Update, set by SetStayAlpha on each emotion call.
    /// </summary>
    private float originAlpha;
    /// <summary>
    /// Set by PlaySpineEmotion, and cleared once time passes the last stayCurve key.
    /// </summary>
    private bool needCurve;
    /// <summary>
    /// The scale is captured in InitTracks and restored at the end of every curve run.
    /// </summary>
    private Vector3 originScale;
    private Vector3 scale;
    private float tmp;
    /// <summary>
    /// Seconds since the current curve run began; it is reset to 0 when the run ends.
    /// </summary>
    private float time;

    #region Unity API

    private void Start()
    {
    }

    /// <summary>
    /// 初始化轨道
    /// </summary>
    /// <param name="track1Index">轨道1 索引</param>
    /// <param name="track1AniName">定义动画名称</param>
    /// <param name="track1Alpha">定义动画的混合权重</param>
     /// <param name="track1AniLoop">定义是否循环播放</param>
    /// <param name="track2Index">轨道2 索引</param>
    /// <param name="track2AniName">定义动画名称</param>
    /// <param name="track2Alpha">定义动画的混合权重</param>
     /// <param name="track2AniLoop">定义是否循环播放</param>
    public void InitTracks(string emotionPath, int track1Index, string track1AniName, float track1Alpha, bool track1AniLoop, int track2Index, string track2AniName, float track2Alpha, bool track2AniLoop)
    {
        if (spineAnimationDic == null) spineAnimationDic = new Dictionary<string, Spine.Animation>();
        skeletonGraphic = GetComponent<SkeletonGraphic>();
        animationState = skeletonGraphic.AnimationState;
        //完善动画集合
        Spine.Animation[] animationData = skeletonGraphic.Skeleton.data.animations.ToArray();
        Dictionary<string, Spine.Animation> tempDic = new Dictionary<string, Spine.Animation>();
        for (int i = 0; i < animationData.Length; i++)
        {
            // Dictionary.Add throws if two animations share a name, which would stop InitTracks
            // before any track is set.
            tempDic.Add(animationData[i].name.ToString(), animationData[i]);
        }
        spineAnimationDic = tempDic;
        //判定
        if (tempDic.ContainsKey(track1AniName) == false || tempDic.ContainsKey(track2AniName) == false)
        {
            Debugger.LogWarning("<color=#FF0000FF>Track1 Animation " + track1AniName + " Not Find , or Track2 Animation " + track2AniName + " Not Find</color>");
            spineAnimationDic.Clear();
            spineAnimationDic = null;
            return;
        }
        //选用track初始化两个渲染轨道 0轨道 播放动画1 轨道表情动画 表情需要渲染
        originEntry = animationState.SetAnimation(track1Index, track1AniName, track1AniLoop);
        originEntry.Alpha = track1Alpha;
        stayEntry = animationState.SetAnimation(track2Index, track2AniName, track2AniLoop);
        stayEntry.Alpha = track2Alpha;
        defaultStayAlpha = track2Alpha;

        //播放时间过程动画
        MotionCurve asset = ResManager.Instance.LoadSync(emotionPath) as MotionCurve;
        // The three curves are taken by reference from the loaded asset, not copied.
        stayCurve = asset.stayCurve;

        staySpeedCurve = asset.staySpeedCurve;

        yScaleCurve = asset.yScaleCurve;

        //IE + cavase 曲线相关
        keyframes = stayCurve.keys;
        length = stayCurve.length;
        originScale = transform.localScale;
    }
    /// <summary>
    /// 控制动画过程
    /// </summary>
    private void Update()
    {
        if (needCurve == true)
        {
            //根据时间加快表情的过程
            time += Time.deltaTime;

            tmp = originAlpha;

            // Example: with originAlpha 0.7 and stayCurve at 0.3, the resting track shows at 0.4;
            // a curve value of 0.9 would give -0.2, which is clamped to 0.
            tmp -= stayCurve.Evaluate(time);       //表情过度

            tmp = Mathf.Max(0, tmp);

            stayEntry.Alpha = tmp;

            // The base track's speed follows staySpeedCurve directly, so a value of 0 pauses it
            // and a value of 2 doubles it.
            originEntry.TimeScale = staySpeedCurve.Evaluate(time); //动画速度变化
            //增减变化
            scale = originScale;

            // The offset is added to the captured scale rather than built up frame by frame, so y
            // always equals originScale.y plus the current curve value.
            scale.y += yScaleCurve.Evaluate(time); //点头的变化

            transform.localScale = scale;

            if (time >= keyframes[length - 1].time)
            {
                //Clear Time
                time = 0;
                needCurve = false;
                originEntry.TimeScale = 1;
                stayEntry.Alpha = defaultStayAlpha;
                transform.localScale = originScale;
            }
        }
    }
    #endregion
    /// <summary>
    /// 表情 静止时的 混合权重
    /// </summary>
    /// <param name="alpha"></param>
    void SetStayAlpha(float alpha)
    {
        // stayEntry must already exist, so InitTracks has to have succeeded before any emotion
        // call reaches here.
        originAlpha = alpha;
        stayEntry.Alpha = alpha;
    }
    //状态驱动
    #region STATUS DRIVER
    /// <summary>
    /// 播放Spine表情
    /// </summary>
    public void PlaySpineEmotion(string name, float alpha)
    {
        if (spineAnimationDic != null)
        {
            if (spineAnimationDic.ContainsKey(name) == false)
            {
                Debugger.LogWarning("<color=#FF0000FF>In Function PlaySpineOtherEmotion Not Find " + name + " Animation,this Spien </color>");
                return;
            }
        }
        else
        {
            return;
        }
        SetStayAlpha(alpha);


        // Track 2 is fixed here, and the new emotion entry starts with alpha 0.
        animationState.SetAnimation(2, name, true);
        Spine.TrackEntry emotionEntry = animationState.GetCurrent(2);
        emotionEntry.Alpha = 0;
        // The name "original" skips the curve run, so only the resting alpha changes, with no
        // fade, speed or scale change.
        if (name.CompareTo("original") == 0) return;
        needCurve = true;
    }

    /// <summary>
    /// 第二版 表情播放测试  主要针对两种： 1 堆叠播放  2 混合播放【可行  但知道具体应用场景】 当前使用第一种
    /// </summary>
    /// <param name="name"></param>
    /// <param name="alpha"></param>
    public void PlaySpineOtherEmotion(string name, float alpha)
    {
        // The track index runs from 1 to 29 and wraps back to 1, so the thirtieth call reuses
        // track 1.
        if (starCurr == 30) starCurr = 1;
        if (spineAnimationDic != null)
        {
            if (spineAnimationDic.ContainsKey(name) == false)
            {
                Debugger.LogWarning("<color=#FF0000FF>In Function PlaySpineOtherEmotion Not Find " + name + " Animation,this Spien </color>");
                return;
            }
        }
        else
        {
            return;
        }
        SetStayAlpha(alpha);
        skeletonGraphic = GetComponent<SkeletonGraphic>();
        Spine.AnimationStateData tempStateData = skeletonGraphic.skeletonDataAsset.GetAnimationStateData();

        Spine.TrackEntry tempEntry = skeletonGraphic.AnimationState.GetCurrent(starCurr);
        if (tempEntry != null && tempStateData != null)
        {
            string fromName = tempEntry.Animation.Name;
            // The 0.4 second mix is stored on the data asset's AnimationStateData for this pair of
            // names, so later switches between them use it too.
            tempStateData.SetMix(fromName, name, 0.4F);
        }
        animationState = skeletonGraphic.AnimationState;
        animationState.SetAnimation(starCurr, name, true);
        Spine.TrackEntry emotionEntry = animationState.GetCurrent(starCurr);
        // Stacked emotions start at alpha 0, and no curve run is started.
        emotionEntry.Alpha = 0;
        starCurr++;
    }
    void OnDestroy()
    {
    }
    #endregion
}
/// <summary>
/// 编辑保存资源
/// </summary>
[CreateAssetMenu]
public class MotionCurve : ScriptableObject
{
    /// <summary>
    /// Read by InitTracks. stayCurve fades the resting track and sets the run length,
    /// staySpeedCurve sets the base track speed, and yScaleCurve offsets the y scale.
    /// </summary>
    public AnimationCurve stayCurve;
    public AnimationCurve staySpeedCurve;
    public AnimationCurve yScaleCurve;
}

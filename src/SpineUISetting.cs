/*
 * Previews and tunes the emotion transition curves on a SkeletonGraphic set in the inspector.
 * Start puts a looping "original" clip on track 0 and a looping "stay" clip on track 1, whose
 * alpha comes from originSpeed, and adds an EmotionSpineControl to the character. PlaySadFace,
 * PlayAngryFace and PlayOrigin start the same curve run that EmotionSpineControl performs. The run
 * fades track 1, changes track 0's speed and stretches the y scale until the last stayCurve key.
 * The save methods build a path from the object's name or a default name and put the three curves
 * into a new MotionCurve.
 */
using Spine.Unity;
using UnityEngine;

public class SpineUISetting : MonoBehaviour
{
    public SkeletonGraphic skeletonGraphic;


    private Spine.TrackEntry originEntry;
    private Spine.TrackEntry stayEntry;


    private Keyframe[] keyframes;
    private int length;


    public AnimationCurve stayCurve;
    public AnimationCurve staySpeedCurve;
    public AnimationCurve yScaleCurve;

    /// <summary>
    /// This value is the stay track's alpha at start and the value it returns to after each curve
    /// run; Update fades down from it.
    /// </summary>
    public float originSpeed;

    private bool needCurve;
    private Vector3 originScale;
    private Vector3 scale;
    private float tmp;
    private float time;


    // Use this for initialization
    void Start()
    {
        skeletonGraphic.gameObject.GetOrAddComponent<EmotionSpineControl>();
        //初始化
        skeletonGraphic.AnimationState.SetAnimation(0, "original", true);
        originEntry = skeletonGraphic.AnimationState.GetCurrent(0);

        skeletonGraphic.AnimationState.SetAnimation(1, "stay", true);
        stayEntry = skeletonGraphic.AnimationState.GetCurrent(1);
        stayEntry.Alpha = originSpeed;

        // stayCurve needs at least one key, because the time of its last key ends every curve run.
        keyframes = stayCurve.keys;
        length = stayCurve.length;
        originScale = skeletonGraphic.transform.localScale;
    }
    // Update is called once per frame
    void Update()
    {
        if (needCurve == true)
        {
            //根据时间加快表情的过程
            time += Time.deltaTime;

            tmp = originSpeed;

            // Example: an originSpeed of 0.8 and a curve value of 0.5 leave the stay track at 0.3.
            tmp -= stayCurve.Evaluate(time);       //表情过度

            tmp = Mathf.Max(0, tmp);

            stayEntry.Alpha = tmp;

            originEntry.TimeScale = staySpeedCurve.Evaluate(time); //动画速度变化
            //增减变化
            scale = originScale;

            scale.y += yScaleCurve.Evaluate(time); //点头的变化

            skeletonGraphic.transform.localScale = scale;
            if (time >= keyframes[length - 1].time)
            {
                //Clear Time
                time = 0;
                needCurve = false;
                originEntry.TimeScale = 1;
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
        // The emotion plays once, without looping, on track 2 at alpha 0, and a curve run starts.
        skeletonGraphic.AnimationState.SetAnimation(2, "sad", false);

        Spine.TrackEntry emotionEntry = skeletonGraphic.AnimationState.GetCurrent(2);
        emotionEntry.Alpha = 0;
        needCurve = true;
    }
    public void PlayAngryFace()
    {
        skeletonGraphic.AnimationState.SetAnimation(2, "angry", false);

        Spine.TrackEntry emotionEntry = skeletonGraphic.AnimationState.GetCurrent(2);
        emotionEntry.Alpha = 0;
        needCurve = true;
    }

    public void SaveAgentInfo()
    {
        if (skeletonGraphic == null)
            return;
        string objName = skeletonGraphic.transform.gameObject.name;
        // The asset is named after the skeleton's GameObject under EmotionAssets; the default
        // variant uses Emotion.asset instead.
        string path = "Assets/RawResources/AssetsData/EmotionAssets/" + objName + ".asset";
        SaveResources(path);
    }
    public void SaveAgentDefaultInfo()
    {
        if (skeletonGraphic == null)
            return;
        string path = "Assets/RawResources/AssetsData/EmotionAssets/Emotion.asset";
        SaveResources(path);
    }
    public void SaveResources(string path)
    {
        // The new MotionCurve holds references to this component's three curves rather than
        // copies.
        MotionCurve asset = ScriptableObject.CreateInstance<MotionCurve>();
        asset.stayCurve = stayCurve;
        asset.staySpeedCurve = staySpeedCurve;
        asset.yScaleCurve = yScaleCurve;
    }

    public void LoadAgentInfo()
    {
        if (skeletonGraphic == null)
            return;
        string objName = skeletonGraphic.transform.gameObject.name;
        string path = "Assets/RawResources/AssetsData/EmotionAssets/" + objName + ".asset";
        LoadResources(path);
    }
    public void LoadDefaultAgentInfo()
    {
        if (skeletonGraphic == null)
            return;
        string path = "Assets/RawResources/AssetsData/EmotionAssets/Emotion.asset";
        LoadResources(path);
    }
    public void LoadResources(string path)
    {
    }
}

/*
 * Plays a looping body animation on a SkeletonGraphic. It blends from the clip on track 2, or else
 * track 1, when one is present, and otherwise starts the clip directly on track 0.
 */
using Spine.Unity;
using UnityEngine;
/// <summary>
/// 角色动画播放工具
/// </summary>
public class PlaySpineAnim : MonoBehaviour
{
    private SkeletonGraphic skeletonGraphic;
    private float leftTime;
    private bool isPlayer;
    private void Awake()
    {
        skeletonGraphic = transform.gameObject.GetOrAddComponent<SkeletonGraphic>();
    }
    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="name">动画名称</param>
    /// <param name="time">淡入时间</param>
    public void PlayerSpineAnimation(string name, float time = 0)
    {
        Spine.AnimationStateData tempStateData = skeletonGraphic.skeletonDataAsset.GetAnimationStateData();

        Spine.TrackEntry tempEntry = skeletonGraphic.AnimationState.GetCurrent(2);
        if (tempEntry == null) tempEntry = skeletonGraphic.AnimationState.GetCurrent(1);

        if (tempEntry != null)
        {
            string fromName = tempEntry.Animation.Name;
            Debugger.LogWarning("fromName ::: " + fromName + " ::: name ::: " + name);
            // A positive time sets the mix duration for this pair of names; zero or a negative
            // time falls back to 0.8 seconds.
            if (time > 0)
            {
                tempStateData.SetMix(fromName, name, time);
            }
            else
            {
                tempStateData.SetMix(fromName, name, 0.8F);
            }
            // The new clip is queued on track 1 to loop.
            skeletonGraphic.AnimationState.AddAnimation(1, name, true, 0f);
            
        }
        else
        {
            // With nothing on tracks 1 and 2, the clip is set on track 0 at once, with no mix.
            skeletonGraphic.AnimationState.SetAnimation(0, name, true);
        }
    }

    private void BlendEnd()
    {
        // This resets the graphic to a looping "original" clip on track 0 and reinitializes it
        // without overwriting the existing skeleton.
        skeletonGraphic.startingAnimation = "original";
        skeletonGraphic.AnimationState.SetAnimation(0, "original", true);
        skeletonGraphic.startingLoop = true;
        skeletonGraphic.Initialize(false);
        isPlayer = false;
    }
}

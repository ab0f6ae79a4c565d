/*
 * Keeps an Animator playing while the game is paused. Whenever `Time.timeScale` is zero or below,
 * it advances the Animator by hand using real elapsed time. When `timeScale` is positive, it
 * leaves the Animator to Unity's normal update.
 */
using UnityEngine;

/// <summary>
/// 对动画播放器设置为不暂停
/// </summary>
public class IgnorePauseAnimator : MonoBehaviour
{
    public Animator animator;

    float _preTime;
    bool isSimulate;
    void Start()
    {
        if (animator == null)
        {
            animator = transform.GetComponent<Animator>();
        }
        // Seeds the real-time baseline so the first frame's delta is measured from Start, not from
        // application launch.
        _preTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        // Real time, unaffected by timeScale.
        var dur = Time.realtimeSinceStartup - _preTime;
        // The baseline is refreshed every frame, paused or not. The first paused frame therefore
        // advances by only one frame's real time, not by all the time spent unpaused.
        _preTime = Time.realtimeSinceStartup;
        if (animator)
        {
            if (Time.timeScale <= 0)
            {
                animator.Update(dur);
                isSimulate = true;
            }
            else
            {
                if (isSimulate)
                {
                    isSimulate = false;
                }
            }
        }
    }


    void OnGUI()
    {
    }
}

/*
 * Keeps a particle system moving while `Time.timeScale` is zero or below by simulating it with
 * real elapsed time. Once `timeScale` is positive again, it resumes normal playback of the system
 * and its children.
 */
using UnityEngine;

/// <summary>
/// 对粒子特效设置为不暂停
/// </summary>
public class IgnorePauseParticleSystem : MonoBehaviour
{
    public ParticleSystem system;

    float _preTime;
    bool isSimulate;
    void Start()
    {
    }

    void Update()
    {
        var dur = Time.realtimeSinceStartup - _preTime;
        _preTime = Time.realtimeSinceStartup;
        if (system)
        {
            if (Time.timeScale <= 0)
            {
                // With children included and restart false, this continues from the current state
                // and adds `dur` seconds.
                system.Simulate(dur, true, false);
                isSimulate = true;
            }
            else
            {
                if (isSimulate)
                {
                    isSimulate = false;
                    // Runs once per pause, on the first unpaused frame, handing the system back to
                    // normal playback.
                    system.Play(true);
                }
            }
        }
    }
}

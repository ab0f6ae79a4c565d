/*
 * Re-simulates every child particle system from the start each frame, using real time since Start,
 * so playback ignores Time.timeScale.
 */
using UnityEngine;

public class RuntimePartical : MonoBehaviour
{
    ParticleSystem[] ps;
    float startTime;
    void Start()
    {
        ps = GetComponentsInChildren<ParticleSystem>();
        startTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        if (null != ps)
        {
            for (int i = 0; i < ps.Length; ++i)
            {
                ps[i].Simulate(Time.realtimeSinceStartup - startTime);
            }
        }
    }
}

using UnityEngine;

public class RunIgnoreTimeScale : MonoBehaviour
{
    ParticleSystem ps;

    void Start()
    {
        ps = GetComponent<ParticleSystem>();
    }

    void Update()
    {
        // Restarts and simulates up to unscaled time since startup, so time scale has no effect.
        ps.Simulate(Time.unscaledTime, true, false);
    }
}

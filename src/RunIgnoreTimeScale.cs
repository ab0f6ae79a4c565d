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
        // Advances by the unscaled frame time, so time scale has no effect.
        ps.Simulate(Time.unscaledDeltaTime, true, false);
    }
}

// Stand-in for the EZ Camera Shake package: one shake, an offset of its magnitude that changes at its roughness,
// faded in and then out.
using UnityEngine;

public class CameraShakeInstance
{
    public float Magnitude, Roughness;
    public Vector3 PositionInfluence = Vector3.one * 0.15f;
    public Vector3 RotationInfluence = Vector3.one;

    readonly float fadeInDuration, fadeOutDuration;
    float tick, time;

    public CameraShakeInstance(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
    {
        Magnitude = magnitude;
        Roughness = roughness;
        fadeInDuration = fadeInTime;
        fadeOutDuration = fadeOutTime;
        tick = Random.Range(-100f, 100f);
    }

    /// <summary>How strong the shake is now, 0 to 1.</summary>
    public float NormalizedFadeTime
    {
        get
        {
            if (time < fadeInDuration) return time / fadeInDuration;
            return fadeOutDuration > 0f ? Mathf.Clamp01(1f - (time - fadeInDuration) / fadeOutDuration) : 0f;
        }
    }

    public bool IsDone => time >= fadeInDuration + fadeOutDuration;

    public Vector3 UpdateShake(float deltaTime)
    {
        time += deltaTime;
        tick += deltaTime * Roughness;
        Vector3 wave = new Vector3(Mathf.Sin(tick * 1.3f), Mathf.Sin(tick * 1.7f + 1f), Mathf.Sin(tick * 2.3f + 2f));
        return wave * Magnitude * NormalizedFadeTime;
    }
}

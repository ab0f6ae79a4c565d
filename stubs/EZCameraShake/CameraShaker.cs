// Stand-in for the EZ Camera Shake package: sets its object's local position and rotation to the sum of its
// running shakes (at rest, zero).
using System.Collections.Generic;
using UnityEngine;

public class CameraShaker : MonoBehaviour
{
    public static CameraShaker Instance;

    readonly List<CameraShakeInstance> shakes = new List<CameraShakeInstance>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>Starts a shake that fades in over fadeInTime, then straight out over fadeOutTime.</summary>
    public CameraShakeInstance ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
    {
        CameraShakeInstance shake = new CameraShakeInstance(magnitude, roughness, fadeInTime, fadeOutTime);
        shakes.Add(shake);
        return shake;
    }

    void Update()
    {
        Vector3 position = Vector3.zero, rotation = Vector3.zero;
        foreach (CameraShakeInstance shake in shakes.ToArray())
        {
            Vector3 offset = shake.UpdateShake(Time.deltaTime);
            position += Vector3.Scale(offset, shake.PositionInfluence);
            rotation += Vector3.Scale(offset, shake.RotationInfluence);
            if (shake.IsDone) shakes.Remove(shake);
        }
        transform.localPosition = position;
        transform.localEulerAngles = rotation;
    }
}

// Stand-in for the EZ Camera Shake package: shakes its object's local position and rotation by the sum of its
// running shakes, around the pose it rests at.
using System.Collections.Generic;
using UnityEngine;

public class CameraShaker : MonoBehaviour
{
    public static CameraShaker Instance;

    public Vector3 RestPositionOffset;
    public Vector3 RestRotationOffset;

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
        transform.localPosition = RestPositionOffset + position;
        transform.localEulerAngles = RestRotationOffset + rotation;
    }
}

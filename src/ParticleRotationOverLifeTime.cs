/*
 * Mirrors a particle effect when its X scale flips sign. Start caches the authored
 * rotation-over-lifetime multipliers and start rotation, and each frame the sign of the X scale is
 * compared with the last applied sign. The local or world X scale is used depending on scaling
 * mode. On a change, the cached values are written back times +1 or -1.
 */
using UnityEngine;

public class ParticleRotationOverLifeTime : MonoBehaviour
{
    ParticleSystem ps;
    /// <summary>
    /// Last applied sign. It starts at 0, so the first Local or Hierarchy frame always writes the
    /// multipliers.
    /// </summary>
    int ratio;
    float lifeX;
    float lifeY;
    float lifeZ;
    float start;

    void Start()
    {
        ps = transform.GetComponent<ParticleSystem>();
        if (ps)
        {
            var rol = ps.rotationOverLifetime;
            lifeX = rol.xMultiplier;
            lifeY = rol.yMultiplier;
            lifeZ = rol.zMultiplier;
            start = ps.main.startRotationMultiplier; 
        }
    }
    void Update()
    {
        fixRotationOverLifeTime();
    }

    void fixRotationOverLifeTime() {
        if (ps)
        {
            // Under Shape scaling mode this stays 0, which equals the initial ratio, so nothing is
            // rewritten.
            int currentRatio = 0;
    	    if (ps.main.scalingMode.Equals(ParticleSystemScalingMode.Local))
            {
                currentRatio = ps.transform.localScale.x > 0 ? 1 : -1;
            }
            else if (ps.main.scalingMode.Equals(ParticleSystemScalingMode.Hierarchy))
            {
                currentRatio = ps.transform.lossyScale.x > 0 ? 1 : -1;
            }
            if (currentRatio != ratio)
            {   
                if (ps.rotationOverLifetime.enabled)
                {
                    // Module accessors are struct views whose setters write through to the
                    // particle system.
                    var rol = ps.rotationOverLifetime;
                    rol.xMultiplier = lifeX * currentRatio;
                    rol.yMultiplier = lifeY * currentRatio;
                    rol.zMultiplier = lifeZ * currentRatio;
                }
                // Start rotation is flipped even when rotation over lifetime is disabled.
                var main = ps.main;
                main.startRotationMultiplier = start * currentRatio;
                ratio = currentRatio;
            }
        }
    }
}

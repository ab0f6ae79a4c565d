/*
 * Treats a hierarchy of particle systems, Animations, Animators and MeshRenderers as one effect.
 * On first Start, or on the first play if that comes earlier, Init walks this object and every
 * descendant. It registers those components, saves each particle renderer's starting material
 * color, disables `playOnAwake`, and derives `dur`. `dur` is infinite if any system loops,
 * otherwise the largest start delay plus duration. Setting TurnOn replays or stops the effect,
 * disabling and enabling the component pauses and resumes it, and Sample, SetDelay and
 * SetPlaySpeed act on the registered lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MyEffect : MonoBehaviour
{
    /// <summary>
    /// Each name present on a material is saved under the same renderer key, so `_TintColor`
    /// overwrites `_Color` when both exist. On play, that single saved color is written back to
    /// every present property.
    /// </summary>
    private static string[] shaderColorName = { "_Color", "_TintColor" };

    /// <summary>
    /// Left at 0, this takes the derived `dur` on first Start; infinity marks a looping effect for
    /// IsLoop.
    /// </summary>
    public float fDuration;
    public bool bSmoothDestroy;

    protected float fStartTime;
    protected float dur = 0;
    protected bool turnOn = true;

    [System.NonSerialized]
    public int nPoolId;
    [NonSerialized]
    public List<ParticleSystem> childParticleList = new List<ParticleSystem>();
    [NonSerialized]
    public List<Animation> childAnimationList = new List<Animation>();
    [NonSerialized]
    public List<Animator> childAnimatorList = new List<Animator>();
    [NonSerialized]
    public List<MeshRenderer> childMeshRenderer = new List<MeshRenderer>();
    Dictionary<Renderer, Color> initParticleColor = new Dictionary<Renderer, Color>();

    public float startDelay = -1f;

    List<float> delayOffset = new List<float>();

    void Start()
    {
        // Play calls Start again, so this guard stops Init from adding every component to the
        // lists a second time.
        if (!inited)
        {
            Init(gameObject);
            if (fDuration == 0)
            {
                fDuration = dur;
            }
            inited = true;
        }
    }

    public bool TurnOn
    {
        get { return turnOn; }
        set 
        {
            if (value)
            {
                turnOn = true;
                fStartTime = Time.time;
                // Stopping before playing makes every registered part restart rather than
                // continue.
                Stop();
                Play();
            }
            else
            {
                Stop();
            }
        }
    }

    void OnDisable()
    {
        // Unity calls OnEnable before the first Start, so the first Resume runs on empty lists and
        // does nothing.
        Pause();
    }

    void OnEnable()
    {
        Resume();
    }

    private bool inited = false;
    /// <summary>
    /// Recurses depth-first, registering the same component types on every node of the hierarchy.
    /// </summary>
    void Init(GameObject go)
    {
        ParticleSystem particleChild = go.GetComponent<ParticleSystem>();
        if (particleChild != null)
        {
            Renderer rend = go.GetComponent<Renderer>();
            // Reading `material` gives this renderer its own material instance, so the colors
            // saved and restored here affect only this renderer.
            if (rend && rend.material)
            {
                Material m = rend.material;
                foreach (var item in shaderColorName)
                {
                    if (m.HasProperty(item))
                    {
                        Color c = m.GetColor(item);
                        initParticleColor[rend] = c;
                    }
                }
            }
            var m1 = particleChild.main;
            // The module is a handle to the native system, so setting the field on the copy takes
            // effect.
            m1.playOnAwake = false;
            childParticleList.Add(particleChild);
            if (particleChild.main.loop)
            {
                // Once infinite, `dur` stays infinite, because no finite total compares greater.
                dur = float.PositiveInfinity;
            }
            else
            {
                // Reads only the constant start delay. Example: delay 0.5 with duration 2 gives
                // 2.5, kept only if it exceeds every earlier total.
                var ten = particleChild.main.startDelay.constant + particleChild.main.duration;
                if (ten > dur)
                {
                    dur = ten;
                }
            }
        }

        Animator animatorChild = go.GetComponent<Animator>();
        if (animatorChild)
        {
            childAnimatorList.Add(animatorChild);
        }
        Animation animationChild = go.GetComponent<Animation>();
        if (animationChild != null)
        {
            childAnimationList.Add(animationChild);
        }
        if (go.GetComponent<MeshRenderer>() != null)
        {
            childMeshRenderer.Add(go.GetComponent<MeshRenderer>());
        }

        foreach (Transform childTransform in go.transform)
        {
            if (childTransform)
            {
                Init(childTransform.gameObject);
            }
        }
    }

    /// <summary>
    /// Activates the particle system of the GameObject and all its children.
    /// </summary>
    void Play()
    {
        // Ensures the lists exist when TurnOn is set before Unity has run Start.
        Start();

        foreach (ParticleSystem childParticle in childParticleList)
        {
            if (childParticle != null)
            {
                Renderer rend = childParticle.gameObject.GetComponent<Renderer>();
                if (rend && initParticleColor.ContainsKey(rend) && rend && rend.material)
                {
                    Material m = rend.material;
                    foreach (var item in shaderColorName)
                    {
                        if (m.HasProperty(item))
                        {
                            m.SetColor(item, initParticleColor[rend]);
                        }
                    }
                }

                childParticle.Play();
            }
        }
        foreach (Animation childAnimation in childAnimationList)
        {
            // The first destroyed Animation ends the loop, and the remaining entries are not
            // restarted.
            if (!childAnimation)
            {
                break;
            }
            if (childAnimation != null)
            {
                childAnimation.Stop();
                childAnimation.Play();
            }
        }
        foreach (MeshRenderer childMesh in childMeshRenderer)
        {
            childMesh.enabled = true;
        }
        // Resets the Animator clock so the next Sample(t) advances Animators from time 0.
        sampleTime = 0;
    }

    // Deactivates the particle system of the GameObject and all its children
    void Stop()
    {
        // Smooth mode only stops emission and lets live particles finish; otherwise the effect is
        // cut off at once.
        if (bSmoothDestroy) 
        {
            for (int i = 0, count = childParticleList.Count; i < count; i++) 
            {
                ParticleSystem childParticle = childParticleList[i];
                if (childParticle != null)
                {
                    childParticle.enableEmission = false;
                }
            }
        }
        else
        {
            OnDestroy();
        }

    }

    /// <summary>
    /// Unity also calls this when the object is destroyed. It discards the saved colors, clears and
    /// stops particles, and hides the renderers of Animations and meshes.
    /// </summary>
    void OnDestroy()
    {
        initParticleColor.Clear();
        turnOn = false;
        for (int i = 0, count = childParticleList.Count; i < count; i++) 
        {
            ParticleSystem childParticle = childParticleList[i];
            if (childParticle != null)
            {
                childParticle.Clear();
                childParticle.Stop();
            }
        }
        for (int i = 0, count = childAnimationList.Count; i < count; i++) 
        {
            Animation childAnimation = childAnimationList[i];
            if (childAnimation.GetComponent<Renderer>() != null)
            {
                childAnimation.GetComponent<Renderer>().enabled = false;
            }
            childAnimation.Stop();
        }
        for (int i = 0, count = childMeshRenderer.Count; i < count; i++) 
        {
            MeshRenderer childMesh = childMeshRenderer[i];
            childMesh.enabled = false;
        }
    }

    public bool IsLoop()
    {
        // True only when `fDuration` is infinite: either set that way, or left at 0 while some
        // system loops.
        return fDuration == float.PositiveInfinity;
    }

    float sampleTime;
    /// <summary>
    /// Animators advance by the difference from the previous call, while particles re-simulate from
    /// the start to absolute time `t`. Example: Sample(0.2) then Sample(0.5) moves Animators by 0.3
    /// and puts particles at 0.5.
    /// </summary>
    public void Sample(float t)
    {
        for (int i = 0, count = childAnimatorList.Count; i < count; i++) 
        {
            Animator childAnimator = childAnimatorList[i];
            childAnimator.Update(t - sampleTime);
        }
        for (int i = 0, count = childParticleList.Count; i < count; i++) 
        {
            ParticleSystem childPs = childParticleList[i];
            childPs.GetComponent<ParticleSystem>().Simulate(t);
        }
        sampleTime = t;
    }

    /// <summary>
    /// Keeps the relative stagger between systems but makes the earliest start after exactly
    /// `delay`. Example: delays 0.2, 0.5 and 1.0 with `delay` 0.3 become 0.3, 0.6 and 1.1.
    /// </summary>
    public void SetDelay(float delay)
    {
        startDelay = delay;

        delayOffset.Clear();

        float minDelayTime = float.PositiveInfinity;
        for (int i = 0, count = childParticleList.Count; i < count; i++)
        {
            var p = childParticleList[i];
            if (p.main.startDelay.constant < minDelayTime)
                minDelayTime = p.main.startDelay.constant;
        }

        for (int i = 0, count = childParticleList.Count; i < count; i++)
        {
            var p = childParticleList[i];
            delayOffset.Add(p.main.startDelay.constant - minDelayTime);
        }

        int id = -1;
        for (int i = 0; i < childParticleList.Count; i++)
        {
            var p = childParticleList[i];
            // `id` is always equal to `i` here, so each system receives its own offset.
            p.startDelay = delayOffset[++id] + delay;
        }
    }

    public void SetPlaySpeed(float val)
    {
        for (int i = 0; i < childParticleList.Count; i++)
        {
            ParticleSystem.MainModule m = childParticleList[i].main;
            m.simulationSpeed = val;
        }
        foreach (Animation childAnimation in childAnimationList)
        {
            foreach (AnimationState animState in childAnimation)
            {
                // Only enabled animation states get the new speed.
                if (animState.enabled)
                {
                    animState.speed = val;
                }
            }
        }
        foreach (Animator ani in childAnimatorList)
        {
            ani.speed = val;
        }
    }

    public void Pause()
    {
        for (int i = 0; i < childParticleList.Count; i++)
        {
            ParticleSystem childParticle = childParticleList[i];
            if (childParticle != null)
            {
                // Pausing with children included; Animations and Animators are frozen by setting
                // their speed to 0.
                childParticle.Pause(true);
            }
        }
        foreach (Animation childAnimation in childAnimationList)
        {
            if (childAnimation != null && childAnimation != null)
            {
                foreach (AnimationState animState in childAnimation)
                {
                    if (animState.enabled)
                    {
                        animState.speed = 0;
                    }
                }
            }
        }
        foreach (Animator ani in childAnimatorList)
        {
            ani.speed = 0;
        }
    }

    /// <summary>
    /// Speeds return to 1, so a rate set by SetPlaySpeed does not survive a disable/enable cycle.
    /// </summary>
    public void Resume()
    {
        for (int i = 0; i < childParticleList.Count; i++)
        {
            ParticleSystem childParticle = childParticleList[i];
            if (childParticle != null)
            {
                childParticle.Play(true);
            }
        }
        foreach (Animation childAnimation in childAnimationList)
        {
            if (childAnimation != null && childAnimation != null)
            {
                foreach (AnimationState animState in childAnimation)
                {
                    if (animState.enabled)
                    {
                        animState.speed = 1;
                    }
                }
            }
        }

        foreach (Animator ani in childAnimatorList)
        {
            ani.speed = 1;

        }
    }
}

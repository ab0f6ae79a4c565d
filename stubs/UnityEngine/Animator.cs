// Stand-in for UnityEngine.Animator (Unity engine): a state machine whose states are the controller's clips, each
// named after its clip; the first clip is the default state and a trigger starts the state of its name. Update
// moves the state's time on and sends the clip's events to the object; the frame loop calls it
// (Animator.Driver.cs). It poses nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
        AnimationClip m_Clip;
        float m_Time;
        readonly List<string> m_Triggers = new List<string>();
        readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public AnimatorCullingMode cullingMode { get; set; }

        /// <summary>A stable hash of a state or parameter name.</summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name) h = (h ^ c) * 16777619;
                return h;
            }
        }

        AnimationClip[] Clips => runtimeAnimatorController != null ? runtimeAnimatorController.animationClips : new AnimationClip[0];

        AnimationClip Current
        {
            get
            {
                if (m_Clip == null && Clips.Length > 0) m_Clip = Clips[0];
                return m_Clip;
            }
        }

        AnimationClip Find(int hash)
        {
            foreach (AnimationClip clip in Clips)
                if (clip != null && StringToHash(clip.name) == hash) return clip;
            return null;
        }

        public void SetTrigger(string name) { if (!m_Triggers.Contains(name)) m_Triggers.Add(name); }
        public void SetBool(string name, bool value) => m_Parameters[name] = value;
        public void SetFloat(string name, float value) => m_Parameters[name] = value;

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => Play(StringToHash(stateName), layer, normalizedTime);

        /// <summary>Starts the state at normalizedTime (from its start when not given); an unknown state is ignored.</summary>
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            AnimationClip clip = Find(stateNameHash);
            if (clip == null) return;
            m_Clip = clip;
            m_Time = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * clip.length;
        }

        /// <summary>Switches at once: the stand-in does not blend states.</summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity)
            => Play(stateName, layer, normalizedTimeOffset);

        /// <summary>Takes a pending trigger that names a state, then plays on by deltaTime * speed, sending the
        /// events passed (from its time inclusive to the new time exclusive; an event at the very end of a clip
        /// that does not loop counts when the end is reached).</summary>
        public void Update(float deltaTime)
        {
            foreach (string trigger in m_Triggers.ToArray())
            {
                AnimationClip clip = Find(StringToHash(trigger));
                if (clip == null) continue;
                m_Triggers.Remove(trigger);
                m_Clip = clip;
                m_Time = 0f;
            }
            AnimationClip current = Current;
            if (current == null) return;
            float from = m_Time;
            m_Time += deltaTime * speed;
            float length = current.length;
            if (length <= 0f || m_Time <= from) return;
            if (!current.isLooping)
            {
                SendEvents(current, from, Mathf.Min(m_Time, length), m_Time >= length);
                return;
            }
            for (int pass = (int)(from / length); pass * length < m_Time; pass++)
                SendEvents(current, Mathf.Max(from - pass * length, 0f), Mathf.Min(m_Time - pass * length, length), false);
        }

        void SendEvents(AnimationClip clip, float from, float to, bool includeEnd)
        {
            foreach (AnimationEvent e in clip.events)
                if (e.time >= from && (e.time < to || includeEnd && e.time <= to) && m_Clip == clip)
                    gameObject.SendMessage(e.functionName, e.stringParameter, SendMessageOptions.DontRequireReceiver);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimationClip current = Current;
            if (current == null) return default(AnimatorStateInfo);
            return new AnimatorStateInfo(current.length > 0f ? m_Time / current.length : 1f, current.isLooping);
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            AnimationClip current = Current;
            return current == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo(current) };
        }
    }
}

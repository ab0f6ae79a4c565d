// Stand-in for UnityEngine.Animation (Unity engine): the legacy animation component, as states that are played,
// weighted and stopped by name; it poses nothing.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();

        public WrapMode wrapMode { get; set; }
        public AnimationClip clip { get; set; }

        public AnimationState this[string name] => m_States.Find(s => s.name == name);
        public IEnumerator GetEnumerator() => m_States.ToArray().GetEnumerator();

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            m_States.Add(new AnimationState { clip = clip, name = newName, wrapMode = wrapMode });
        }

        public void RemoveClip(string clipName) => m_States.RemoveAll(s => s.name == clipName);
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState state = this[animation];
            if (state == null) return false;
            foreach (AnimationState s in m_States) if (s != state) s.enabled = false;
            state.enabled = true;
            state.weight = 1f;
            return true;
        }

        /// <summary>
        /// Nothing fades here: mode and fadeLength are ignored and the state plays at once, while
        /// Unity fades it in over fadeLength.
        /// </summary>
        public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation, mode);

        public void Blend(string animation, float targetWeight, float fadeLength)
        {
            AnimationState state = this[animation];
            if (state == null) return;
            state.enabled = true;
            // The weight is set at once; Unity moves it to targetWeight over fadeLength.
            state.weight = targetWeight;
        }

        public void Stop() { foreach (AnimationState s in m_States) { s.enabled = false; s.time = 0f; } }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
        public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0f; }
        public void Sample() { }
    }
}

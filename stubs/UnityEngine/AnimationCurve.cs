// Stand-in for UnityEngine.AnimationCurve (Unity engine): keys evaluated as cubic Hermite segments, clamped
// to the first and last key outside their range.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public partial class AnimationCurve
    {
        public Keyframe[] m_Keys;

        public AnimationCurve() { m_Keys = new Keyframe[0]; }
        public AnimationCurve(params Keyframe[] keys) { m_Keys = (Keyframe[])keys.Clone(); Sort(); }

        public Keyframe[] keys => (Keyframe[])m_Keys.Clone();
        public int length => m_Keys.Length;

        void Sort() => Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time));

        public float Evaluate(float t)
        {
            var k = m_Keys;
            if (k.Length == 0) return 0f;
            if (t <= k[0].time) return k[0].value;
            if (t >= k[k.Length - 1].time) return k[k.Length - 1].value;
            int i = 1;
            while (k[i].time < t) i++;
            Keyframe a = k[i - 1], b = k[i];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            float m0 = a.outTangent * dt, m1 = b.inTangent * dt;
            if (float.IsInfinity(m0) || float.IsInfinity(m1)) return a.value;
            float s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * m0 + (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * m1;
        }

        public int AddKey(Keyframe key)
        {
            foreach (var k in m_Keys) if (k.time == key.time) return -1;
            var list = new List<Keyframe>(m_Keys) { key };
            m_Keys = list.ToArray();
            Sort();
            return Array.IndexOf(m_Keys, key);
        }
        public int MoveKey(int index, Keyframe key)
        {
            // The key is replaced even when another key already has that time, while Unity leaves
            // the key unmoved in that case.
            m_Keys[index] = key;
            Sort();
            return Array.IndexOf(m_Keys, key);
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float tangent = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
        }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
            => new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
    }
}

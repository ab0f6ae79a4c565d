// Replacement for the DCurve spline: a Catmull-Rom curve through its child transforms, measured by distance.
using System.Collections.Generic;
using UnityEngine;

namespace DCurve
{
    /// <summary>
    /// The children of this object, in order, are the control points; positions are in this object's local space.
    /// </summary>
    public class CurveSpline : MonoBehaviour
    {
        const int Steps = 16;
        readonly List<Vector3> mSamples = new List<Vector3>();
        readonly List<float> mDistances = new List<float>();

        public float Length { get { Build(); return mDistances.Count == 0 ? 0 : mDistances[mDistances.Count - 1]; } }

        /// <summary>
        /// Local position and direction at a distance from the first control point, clamped to the spline.
        /// </summary>
        public Vector3 Evaluate(float distance, out Vector3 tangent)
        {
            Build();
            tangent = Vector3.zero;
            if (mSamples.Count == 0) return Vector3.zero;
            if (mSamples.Count == 1) return mSamples[0];
            int i = 1;
            while (i < mSamples.Count - 1 && mDistances[i] < distance) i++;
            float span = mDistances[i] - mDistances[i - 1];
            float t = span > 0 ? Mathf.Clamp01((distance - mDistances[i - 1]) / span) : 0;
            tangent = (mSamples[i] - mSamples[i - 1]).normalized;
            return Vector3.Lerp(mSamples[i - 1], mSamples[i], t);
        }

        void Build()
        {
            mSamples.Clear();
            mDistances.Clear();
            int n = transform.childCount;
            if (n == 0) return;
            List<Vector3> cp = new List<Vector3>();
            for (int i = 0; i < n; i++) cp.Add(transform.GetChild(i).localPosition);
            int segments = n - 1;
            mSamples.Add(cp[0]);
            mDistances.Add(0);
            for (int s = 0; s < segments; s++)
            {
                Vector3 p0 = Point(cp, s - 1), p1 = Point(cp, s), p2 = Point(cp, s + 1), p3 = Point(cp, s + 2);
                for (int k = 1; k <= Steps; k++)
                {
                    float t = (float)k / Steps;
                    Vector3 p = 0.5f * (2 * p1 + (p2 - p0) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * t * t + (3 * p1 - p0 - 3 * p2 + p3) * t * t * t);
                    mDistances.Add(mDistances[mDistances.Count - 1] + Vector3.Distance(mSamples[mSamples.Count - 1], p));
                    mSamples.Add(p);
                }
            }
        }

        Vector3 Point(List<Vector3> cp, int i)
        {
            return cp[Mathf.Clamp(i, 0, cp.Count - 1)];
        }
    }
}

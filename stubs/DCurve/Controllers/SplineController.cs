// Replacement for the DCurve spline controller: moves its object along a CurveSpline.
using UnityEngine;

namespace DCurve.Controllers
{
    public class SplineController : CurveController
    {
        public CurveSpline Spline;

        public override float Length { get { return Spline != null ? Spline.Length : 0; } }

        protected override bool Evaluate(float distance, out Vector3 position, out Vector3 tangent)
        {
            position = tangent = Vector3.zero;
            if (Spline == null) return false;
            position = Spline.Evaluate(distance, out tangent);
            if (Space == Space.World)
            {
                position = Spline.transform.TransformPoint(position);
                tangent = Spline.transform.TransformDirection(tangent);
            }
            return true;
        }
    }
}

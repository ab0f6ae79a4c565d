// Replacement for the DCurve controller base: moves its object along a curve at a speed on the frame loop.
using System;
using UnityEngine;

namespace DCurve.Controllers
{
    public abstract class CurveController : MonoBehaviour
    {
        public enum OrientationModeEnum
        {
            None,
            Orientation, // faces along the curve
        }

        public bool PlayAutomatically = true;
        public CurvePositionMode PositionMode = CurvePositionMode.Relative;
        public Space Space = Space.World;
        public float Speed;
        public CurveClamping Clamping = CurveClamping.Clamp;
        public float InitialPosition;
        public OrientationModeEnum OrientationMode = OrientationModeEnum.None;
        /// <summary>
        /// Called each moving frame with the position as a fraction of the length.
        /// </summary>
        public Action<float> onUpdate;
        public CurveSplineMoveEvent OnEndReached = new CurveSplineMoveEvent();

        float mDistance;
        int mDirection = 1;

        public bool IsPlaying { get; private set; }

        public abstract float Length { get; }

        /// <summary>
        /// Position and tangent at a distance, in world space or the curve's local space as Space says; false without a curve.
        /// </summary>
        protected abstract bool Evaluate(float distance, out Vector3 position, out Vector3 tangent);

        protected virtual void Start()
        {
            if (PlayAutomatically)
            {
                Prepare();
                Play();
            }
        }

        /// <summary>
        /// Puts the object at InitialPosition.
        /// </summary>
        public void Prepare()
        {
            mDistance = PositionMode == CurvePositionMode.WorldUnits ? InitialPosition : InitialPosition * Length;
            mDirection = 1;
            Apply();
        }

        public void Play()
        {
            IsPlaying = true;
        }

        /// <summary>
        /// Halts where the object is; Prepare rewinds.
        /// </summary>
        public void Stop()
        {
            IsPlaying = false;
        }

        protected virtual void Update()
        {
            float length = Length;
            if (!IsPlaying || length <= 0) return;
            float step = Speed * mDirection * Time.deltaTime;
            mDistance += step;
            bool end = step > 0 ? mDistance >= length : step < 0 && mDistance <= 0;
            if (end)
            {
                switch (Clamping)
                {
                    case CurveClamping.Loop:
                        mDistance = Mathf.Repeat(mDistance, length);
                        break;
                    case CurveClamping.PingPong:
                        mDirection = -mDirection;
                        mDistance = mDistance > length ? 2 * length - mDistance : -mDistance;
                        break;
                    default:
                        mDistance = Mathf.Clamp(mDistance, 0, length);
                        IsPlaying = false;
                        break;
                }
            }
            Apply();
            if (onUpdate != null) onUpdate(mDistance / length);
            if (end) OnEndReached.Invoke(new CurveSplineMoveEventArgs());
        }

        void Apply()
        {
            Vector3 position, tangent;
            if (!Evaluate(mDistance, out position, out tangent)) return;
            bool orient = OrientationMode == OrientationModeEnum.Orientation && tangent != Vector3.zero;
            if (Space == Space.World)
            {
                transform.position = position;
                if (orient) transform.rotation = Quaternion.LookRotation(tangent);
            }
            else
            {
                transform.localPosition = position;
                if (orient) transform.localRotation = Quaternion.LookRotation(tangent);
            }
        }
    }
}

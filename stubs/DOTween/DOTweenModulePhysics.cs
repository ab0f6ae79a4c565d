// Replacement for DOTween (Demigiant)'s physics module: tweens of a Rigidbody's position and rotation.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static partial class DOTweenModulePhysics
    {
        public static Tweener DOMove(this Rigidbody target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => target.position, target.MovePosition, endValue, duration).SetTarget(target);
            t.plugOptions.snapping = snapping;
            return t;
        }

        public static Tweener DOMoveX(this Rigidbody target, float endValue, float duration, bool snapping = false)
        {
            return DOMoveAxis(target, 0, endValue, duration, snapping);
        }

        public static Tweener DOMoveY(this Rigidbody target, float endValue, float duration, bool snapping = false)
        {
            return DOMoveAxis(target, 1, endValue, duration, snapping);
        }

        public static Tweener DOMoveZ(this Rigidbody target, float endValue, float duration, bool snapping = false)
        {
            return DOMoveAxis(target, 2, endValue, duration, snapping);
        }

        static Tweener DOMoveAxis(Rigidbody target, int axis, float endValue, float duration, bool snapping)
        {
            var t = DOTween.To(() => target.position[axis], v => { var p = target.position; p[axis] = v; target.MovePosition(p); }, endValue, duration).SetTarget(target);
            t.plugOptions.snapping = snapping;
            return t;
        }

        public static Tweener DORotate(this Rigidbody target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // Rotates through the Rigidbody's transform, whereas DOTween's Rigidbody.DORotate
            // tweens the rotation through Rigidbody.MoveRotation.
            return target.transform.DORotate(endValue, duration, mode).SetTarget(target);
        }

        /// <summary>Turns to face towards; the axisConstraint axes keep their current angle.</summary>
        public static Tweener DOLookAt(this Rigidbody target, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null)
        {
            var euler = Quaternion.LookRotation(towards - target.position, up ?? Vector3.up).eulerAngles;
            var current = target.transform.eulerAngles;
            if ((axisConstraint & AxisConstraint.X) != 0) euler.x = current.x;
            if ((axisConstraint & AxisConstraint.Y) != 0) euler.y = current.y;
            if ((axisConstraint & AxisConstraint.Z) != 0) euler.z = current.z;
            return target.DORotate(euler, duration);
        }

        /// <summary>Moves to endValue in numJumps hops, each rising jumpPower above the straight way.</summary>
        public static Sequence DOJump(this Rigidbody target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            if (numJumps < 1) numJumps = 1;
            Vector3 start = Vector3.zero;
            var s = DOTween.Sequence().SetTarget(target);
            s.Append(DOTween.To(() => { start = target.position; return 0f; }, f =>
            {
                float hop = f >= 1f ? 0f : f * numJumps - Mathf.Floor(f * numJumps);
                var p = Vector3.Lerp(start, endValue, f);
                p.y += jumpPower * 4f * hop * (1f - hop);
                target.MovePosition(p);
            }, 1f, duration).SetEase(Ease.Linear));
            return s;
        }

        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Rigidbody target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            // pathMode, resolution and gizmoColor are not used here, while DOTween uses resolution
            // to sample curved paths and gizmoColor to draw the path in the editor.
            return DOTween.To(PathPlugin.Get(), () => target.position, target.MovePosition, new Path(pathType, path), duration).SetTarget(target);
        }

        public static TweenerCore<Vector3, Path, PathOptions> DOLocalPath(this Rigidbody target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            return target.transform.DOLocalPath(path, duration, pathType, pathMode, resolution, gizmoColor).SetTarget(target);
        }
    }
}

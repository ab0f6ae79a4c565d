/*
 * Extension methods that start a spiral tween on a Transform or a Rigidbody. Both overloads
 * normalise speed and axis the same way and build a Vector3 tween through the spiral plugin, with
 * the axis as the end value. They then copy mode, speed, frequency, depth and snapping into the
 * tween's plugin options before returning it.
 */
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenProShortcuts
    {
        static DOTweenProShortcuts()
        {
            SpiralPlugin plugin = new SpiralPlugin();
        }

        //Transform
        public static Tweener DOSpiral(this Transform target, float duration, Vector3? axis = null, SpiralMode mode = SpiralMode.Expand, float speed = 1f, float frequency = 10f, float depth = 0f, bool snapping = false)
        {
            // A speed approximately equal to zero becomes the default 1. Any other value,
            // negatives included, passes through unchanged.
            if (Mathf.Approximately(speed, 0f))
                speed = 1f;

            // A missing or zero axis falls back to Vector3.forward, so the tween's end value is
            // never the zero vector.
            if (axis == null || axis == Vector3.zero)
                axis = Vector3.forward;

            // Reads and writes localPosition, so the motion is relative to the parent. SetTarget
            // ties the tween to the Transform for DOTween's target-based lookups.
            TweenerCore<Vector3, Vector3, SpiralOptions> t = DOTween.To(SpiralPlugin.Get(), () => target.localPosition, x => target.localPosition = x, axis.Value, duration)
                .SetTarget(target);

            t.plugOptions.mode = mode;
            t.plugOptions.speed = speed;
            t.plugOptions.frequency = frequency;
            t.plugOptions.depth = depth;
            t.plugOptions.snapping = snapping;

            return t;
        }

        //RigidBody
        public static Tweener DOSpiral(this Rigidbody target, float duration, Vector3? axis = null, SpiralMode mode = SpiralMode.Expand, float speed = 1f, float frequency = 10f, float depth = 0f, bool snapping = false)
        {
            if (Mathf.Approximately(speed, 0f))
                speed = 1f;

            if (axis == null || axis == Vector3.zero)
                axis = Vector3.forward;

            // Unlike the Transform overload, this reads world position and writes each value
            // through MovePosition.
            TweenerCore<Vector3, Vector3, SpiralOptions> t = DOTween.To(SpiralPlugin.Get(), () => target.position, target.MovePosition, axis.Value, duration)
                .SetTarget(target);

            t.plugOptions.mode = mode;
            t.plugOptions.speed = speed;
            t.plugOptions.frequency = frequency;
            t.plugOptions.depth = depth;
            t.plugOptions.snapping = snapping;

            return t;
        }
    }
}

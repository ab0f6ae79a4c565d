// Replacement for DOTween Pro (Demigiant)'s spiral: the target circles its start point around the axis given as end value.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using UnityEngine;

namespace DG.Tweening.Plugins
{
    /// <summary>
    /// frequency: turn speed in radians per second; speed: how fast the radius grows per second
    /// (ExpandThenContract shrinks it again in the second half); depth: units per second along the axis.
    /// </summary>
    public struct SpiralOptions
    {
        public float depth;
        public float frequency;
        public float speed;
        public SpiralMode mode;
        public bool snapping;
    }

    public class SpiralPlugin : ABSTweenPlugin<Vector3, Vector3, SpiralOptions>
    {
        static SpiralPlugin instance;

        public static SpiralPlugin Get()
        {
            return instance ?? (instance = new SpiralPlugin());
        }

        public override Vector3 ConvertToStartValue(TweenerCore<Vector3, Vector3, SpiralOptions> t, Vector3 value)
        {
            return value;
        }

        public override Vector3 Evaluate(TweenerCore<Vector3, Vector3, SpiralOptions> t, float f, float elapsed)
        {
            var o = t.plugOptions;
            float dur = t.duration;
            float s = f * dur;
            Vector3 axis = t.endValue.normalized;
            Vector3 u = Vector3.Cross(axis, Mathf.Abs(axis.y) < 0.99f ? Vector3.up : Vector3.right).normalized;
            Vector3 v = Vector3.Cross(axis, u);
            float radius = o.speed * (o.mode == SpiralMode.Expand || s <= dur / 2 ? s : dur - s);
            float angle = o.frequency * s;
            Vector3 p = t.startValue + (u * Mathf.Cos(angle) + v * Mathf.Sin(angle)) * radius + axis * (o.depth * s);
            return o.snapping ? new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z)) : p;
        }
    }
}

// Replacement for DOTween (Demigiant)'s Unity-version module: gradient tweens of a material colour and
// yield instructions that wait for a tween's events.
using UnityEngine;

namespace DG.Tweening
{
    public static partial class DOTweenModuleUnityVersion
    {
        public static Sequence DOGradientColor(this Material target, Gradient gradient, float duration)
        {
            return GradientSequence(c => target.color = c, () => target.color, gradient, duration).SetTarget(target);
        }

        public static Sequence DOGradientColor(this Material target, Gradient gradient, string property, float duration)
        {
            return GradientSequence(c => target.SetColor(property, c), () => target.GetColor(property), gradient, duration).SetTarget(target);
        }

        /// <summary>A key at time 0 is set at once; each later key is tweened to over its share of duration.</summary>
        internal static Sequence GradientSequence(System.Action<Color> set, Core.DOGetter<Color> get, Gradient gradient, float duration)
        {
            var s = DOTween.Sequence();
            var keys = gradient.colorKeys;
            float previous = 0;
            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                if (i == 0 && key.time <= 0)
                {
                    set(key.color);
                    continue;
                }
                s.Append(DOTween.To(get, c => set(c), key.color, duration * (key.time - previous)).SetEase(Ease.Linear));
                previous = key.time;
            }
            return s;
        }

        public static CustomYieldInstruction WaitForCompletion(this Tween t, bool returnCustomYieldInstruction)
        {
            // If the tween is already inactive, this wait ends at once. DOTween returns null and
            // logs a warning instead.
            return new WaitUntil(() => !t.active || t.isComplete);
        }

        public static CustomYieldInstruction WaitForRewind(this Tween t, bool returnCustomYieldInstruction)
        {
            return new WaitUntil(() => !t.active || (!t.isPlaying && t.position == 0 && t.completedLoops == 0));
        }

        public static CustomYieldInstruction WaitForKill(this Tween t, bool returnCustomYieldInstruction)
        {
            return new WaitUntil(() => !t.active);
        }

        public static CustomYieldInstruction WaitForElapsedLoops(this Tween t, int elapsedLoops, bool returnCustomYieldInstruction)
        {
            return new WaitUntil(() => !t.active || t.completedLoops + (t.isComplete ? 1 : 0) >= elapsedLoops);
        }

        public static CustomYieldInstruction WaitForPosition(this Tween t, float position, bool returnCustomYieldInstruction)
        {
            return new WaitUntil(() => !t.active || t.completedLoops * t.duration + t.position >= position);
        }

        public static CustomYieldInstruction WaitForStart(this Tween t, bool returnCustomYieldInstruction)
        {
            return new WaitUntil(() => !t.active || t.started);
        }
    }
}

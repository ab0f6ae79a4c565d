// Replacement for DOTween (Demigiant)'s sprite module: colour tweens of a SpriteRenderer.
using UnityEngine;

namespace DG.Tweening
{
    public static partial class DOTweenModuleSprite
    {
        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return DOTween.To(() => target.color, c => target.color = c, endValue, duration).SetTarget(target);
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return DOTween.To(() => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration).SetTarget(target);
        }

        /// <summary>Goes through the gradient's colour keys, each over its share of duration.</summary>
        public static Sequence DOGradientColor(this SpriteRenderer target, Gradient gradient, float duration)
        {
            return DOTweenModuleUnityVersion.GradientSequence(c => target.color = c, () => target.color, gradient, duration).SetTarget(target);
        }

        /// <summary>Adds the change towards endValue to the colour, so other tweens of it still apply.</summary>
        public static Tweener DOBlendableColor(this SpriteRenderer target, Color endValue, float duration)
        {
            // The change is measured from the colour at creation; each step adds what it moved.
            Color applied = new Color(0, 0, 0, 0);
            return DOTween.To(() => applied, c =>
            {
                target.color += c - applied;
                applied = c;
            }, endValue - target.color, duration).SetTarget(target);
        }
    }
}

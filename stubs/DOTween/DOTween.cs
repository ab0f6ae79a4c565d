// Replacement for DOTween (Demigiant): the tween list and its update, run by a hidden "[DOTween]" object on the frame loop.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static partial class DOTween
    {
        internal static List<Tween> tweens = new List<Tween>();
        static DOTweenComponent component;

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return To(FloatPlugin.Instance, getter, setter, endValue, duration);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return To(Vector2Plugin.Instance, getter, setter, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return To(Vector3Plugin.Instance, getter, setter, endValue, duration);
        }

        public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return To(ColorPlugin.Instance, getter, setter, endValue, duration);
        }

        public static TweenerCore<T1, T2, TPlugOptions> To<T1, T2, TPlugOptions>(ABSTweenPlugin<T1, T2, TPlugOptions> plugin, DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration) where TPlugOptions : struct
        {
            var t = new TweenerCore<T1, T2, TPlugOptions>(plugin, getter, setter, endValue, duration);
            Add(t);
            return t;
        }

        public static Sequence Sequence()
        {
            var s = new Sequence();
            Add(s);
            return s;
        }

        /// <summary>
        /// Kills the running tweens whose target is targetOrId; returns how many.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
            {
                // Only the target is compared here, whereas DOTween's Kill also kills tweens whose
                // id equals targetOrId.
                if (t.active && Equals(t.target, targetOrId))
                {
                    t.Kill(complete);
                    n++;
                }
            }
            return n;
        }

        static void Add(Tween t)
        {
            if (component == null)
            {
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                component = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
        }

        internal static void Update(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var t in tweens.ToArray())
            {
                t.Advance(t.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
            }
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// The hidden object's behaviour: steps every tween once per frame.
    /// </summary>
    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }

    /// <summary>
    /// A tween of one value read through getter and written through setter; its plugin turns the
    /// start and end values and the eased position into the value.
    /// </summary>
    public partial class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public T2 startValue, endValue;
        public TPlugOptions plugOptions;
        public DOGetter<T1> getter;
        public DOSetter<T1> setter;
        internal Plugins.Core.ABSTweenPlugin<T1, T2, TPlugOptions> plugin;

        internal TweenerCore(Plugins.Core.ABSTweenPlugin<T1, T2, TPlugOptions> plugin, DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration)
        {
            this.plugin = plugin;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
        }

        internal override void Startup()
        {
            if (!startValueChanged) startValue = plugin.ConvertToStartValue(this, getter());
        }

        internal override void Apply(float loopPosition)
        {
            setter(plugin.Evaluate(this, EasedFraction(loopPosition), loopPosition));
        }
    }
}

namespace DG.Tweening.Core.Easing
{
    public static class EaseManager
    {
        /// <summary>
        /// Eased value of the fraction t (0..1) of a tween's time.
        /// </summary>
        public static float Evaluate(Ease ease, float t)
        {
            const float HalfPi = Mathf.PI / 2;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - Mathf.Cos(t * HalfPi);
                case Ease.OutSine: return Mathf.Sin(t * HalfPi);
                case Ease.InOutSine: return (1 - Mathf.Cos(t * Mathf.PI)) / 2;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - 4 * (1 - t) * (1 - t) * (1 - t);
                case Ease.InCirc: return 1 - Mathf.Sqrt(1 - t * t);
                case Ease.OutCirc: return Mathf.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.InOutCirc: return t < 0.5f ? (1 - Mathf.Sqrt(1 - 4 * t * t)) / 2 : (1 + Mathf.Sqrt(1 - (2 - 2 * t) * (2 - 2 * t))) / 2;
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }
}

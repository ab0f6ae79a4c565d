// Replacement for DOTween (Demigiant): the Transform and Material shortcut tweens the UI widgets call.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static partial class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => target.localPosition, v => target.localPosition = v, endValue, duration).SetTarget(target);
            t.plugOptions.snapping = snapping;
            return t;
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.localScale, v => target.localScale = v, endValue, duration).SetTarget(target);
        }

        /// <summary>Turns the rotation the shortest way to the euler angles endValue.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // The mode argument is ignored; every rotation slerps the shortest way, as DOTween's
            // RotateMode.Fast does.
            return Rotate(() => target.rotation, q => target.rotation = q, Quaternion.Euler(endValue), duration).SetTarget(target);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(() => target.localRotation, q => target.localRotation = q, Quaternion.Euler(endValue), duration).SetTarget(target);
        }

        // The start rotation is read when the tween starts, as every tween reads its start value.
        static Tweener Rotate(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Quaternion end, float duration)
        {
            Quaternion from = Quaternion.identity;
            return DOTween.To(() => { from = getter(); return 0f; }, x => setter(Quaternion.Slerp(from, end, x)), 1f, duration);
        }

        public static TweenerCore<float, float, FloatOptions> DOFloat(this Material target, float endValue, string property, float duration)
        {
            // DOTween returns null when the material lacks the property; this stub has no
            // HasProperty check and tweens it anyway.
            return DOTween.To(() => target.GetFloat(property), v => target.SetFloat(property, v), endValue, duration).SetTarget(target);
        }
    }
}

// Replacement for DOTween (Demigiant): the shortcut tweens on engine objects that the files call.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static partial class ShortcutExtensions
    {
        public static TweenerCore<float, float, FloatOptions> DOFade(this Material target, float endValue, float duration)
        {
            return DOTween.To(() => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration).SetTarget(target);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Material target, Color endValue, float duration)
        {
            return DOTween.To(() => target.color, c => target.color = c, endValue, duration).SetTarget(target);
        }

        /// <summary>
        /// Moves the world position from where it is when the tween starts through the waypoints.
        /// </summary>
        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            // pathMode, resolution and gizmoColor are not used here, while DOTween uses resolution
            // to sample curved paths and gizmoColor to draw the path in the editor.
            return DOTween.To(PathPlugin.Get(), () => target.position, x => target.position = x, new Path(pathType, path), duration).SetTarget(target);
        }

        public static TweenerCore<Vector3, Path, PathOptions> DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            return DOTween.To(PathPlugin.Get(), () => target.localPosition, x => target.localPosition = x, new Path(pathType, path), duration).SetTarget(target);
        }
    }
}

// Replacement for DOTween (Demigiant): DOVirtual, tweens of a plain value handed to a callback.
namespace DG.Tweening
{
    public static partial class DOVirtual
    {
        /// <summary>Tweens from to to over duration, passing each value to onVirtualUpdate.</summary>
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            float value = from;
            return DOTween.To(() => value, x => { value = x; onVirtualUpdate(x); }, to, duration).SetTarget(onVirtualUpdate);
        }
    }
}

// Replacement for DOTween (Demigiant): changing a tweener's start and end values after it was made.
namespace DG.Tweening
{
    public abstract partial class Tweener
    {
        public abstract Tweener ChangeStartValue(object newStartValue, float newDuration = -1);
        public abstract Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false);
    }
}

namespace DG.Tweening.Core
{
    public partial class TweenerCore<T1, T2, TPlugOptions>
    {
        // Set once a start value is given, so the start no longer reads the current value.
        internal bool startValueChanged;

        /// <summary>A value of another type than the tween's is ignored; a positive newDuration replaces the duration.</summary>
        public override Tweener ChangeStartValue(object newStartValue, float newDuration = -1)
        {
            if (newStartValue is T2 value)
            {
                startValue = value;
                startValueChanged = true;
            }
            if (newDuration > 0) duration = newDuration;
            return this;
        }

        public override Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false)
        {
            if (newEndValue is T2 value)
            {
                endValue = value;
            }
            if (newDuration > 0) duration = newDuration;
            if (snapStartValue) ChangeStartValue(plugin.ConvertToStartValue(this, getter()));
            return this;
        }
    }
}

// Stand-in for Unity's UnityEngine.UI.Slider: a value kept within minValue..maxValue; a change calls onValueChanged.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public partial class Slider : Selectable
    {
        public enum Direction
        {
            LeftToRight,
            RightToLeft,
            BottomToTop,
            TopToBottom
        }

        public class SliderEvent : UnityEvent<float>
        {
        }

        public Direction direction = Direction.LeftToRight;
        public float minValue = 0;
        public float maxValue = 1;
        public SliderEvent onValueChanged = new SliderEvent();

        [SerializeField] float m_Value;

        public virtual float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (m_Value == v)
                {
                    return;
                }
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}

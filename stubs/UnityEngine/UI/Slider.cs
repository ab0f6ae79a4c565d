// Stand-in for Unity's UnityEngine.UI.Slider: a value kept within minValue..maxValue, and its direction.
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

        public Direction direction = Direction.LeftToRight;
        public float minValue = 0;
        public float maxValue = 1;

        [SerializeField] float m_Value;

        public virtual float value
        {
            get { return m_Value; }
            // Only clamps the value, unlike Unity, which also sends onValueChanged.
            set { m_Value = Mathf.Clamp(value, minValue, maxValue); }
        }
    }
}

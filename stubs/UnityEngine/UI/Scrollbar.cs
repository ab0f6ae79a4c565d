// Stand-in for Unity's UnityEngine.UI.Scrollbar: a value in 0..1.
namespace UnityEngine.UI
{
    public partial class Scrollbar : Selectable
    {
        [SerializeField] float m_Value;

        public float value
        {
            get { return m_Value; }
        }
    }
}

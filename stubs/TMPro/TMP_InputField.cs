// Stand-in for TextMeshPro's TMP_InputField: holds and reports its text, caret, selection and focus,
// and calls its events; nothing is drawn.
namespace TMPro
{
    public partial class TMP_InputField : UnityEngine.UI.Selectable
    {
        public bool isFocused { get; private set; }
    }
}

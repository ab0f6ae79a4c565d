// Stand-in for Unity's UnityEngine.UI.InputField: a text field's text and focus.
namespace UnityEngine.UI
{
    public partial class InputField : Selectable
    {
        public string text = string.Empty;
        public bool isFocused { get; set; }
    }
}

// Stand-in for Unity's UnityEngine.UI.InputField: a text field's focus.
namespace UnityEngine.UI
{
    public partial class InputField : Selectable
    {
        public bool isFocused { get; set; }
    }
}

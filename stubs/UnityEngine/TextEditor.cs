// Stand-in for UnityEngine.TextEditor (Unity engine): Copy puts its text on the clipboard (GUIUtility.systemCopyBuffer).
namespace UnityEngine
{
    public partial class TextEditor
    {
        public string text = string.Empty;

        public void OnFocus()
        {
        }

        public void Copy()
        {
            GUIUtility.systemCopyBuffer = text;
        }
    }
}

// Stand-in for UnityEngine.TextAreaAttribute (Unity engine): editor-only.
namespace UnityEngine
{
    public sealed partial class TextAreaAttribute : PropertyAttribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }
}

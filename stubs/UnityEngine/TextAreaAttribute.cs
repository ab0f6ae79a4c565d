// Stand-in for UnityEngine.TextAreaAttribute (Unity engine): editor-only.
namespace UnityEngine
{
    public sealed partial class TextAreaAttribute : PropertyAttribute
    {
        public readonly int minLines, maxLines;
        public TextAreaAttribute() { minLines = 3; maxLines = 3; }
        public TextAreaAttribute(int minLines, int maxLines) { this.minLines = minLines; this.maxLines = maxLines; }
    }
}

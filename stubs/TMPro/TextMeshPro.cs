// Stand-in for TextMeshPro's TextMeshPro (3D text component): measures its text; nothing is drawn.
namespace TMPro
{
    public partial class TextMeshPro : TMP_Text
    {
        public float preferredWidth => GetPreferredValues(text).x;
        public float preferredHeight => GetPreferredValues(text).y;
    }
}

// Stand-in for TMPro.TMP_TextInfo (TextMesh Pro): the text a layout belongs to.
namespace TMPro
{
    public partial class TMP_TextInfo
    {
        public TMP_Text textComponent;
    }
}

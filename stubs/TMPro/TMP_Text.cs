// Stand-in for TextMeshPro's TMP_Text: holds the text; nothing is drawn.
namespace TMPro
{
    public partial class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text;
    }
}

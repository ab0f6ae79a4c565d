// Stand-in for TextMeshPro's TextMeshProUGUI (UI text component); nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public partial class TextMeshProUGUI : TMP_Text
    {
        public Material fontSharedMaterial;

        public TMP_TextInfo GetTextInfo(string text) => new TMP_TextInfo { textComponent = this };
    }
}

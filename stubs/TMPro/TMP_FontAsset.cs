// Stand-in for TextMeshPro's TMP_FontAsset: a font asset handed to text components; no glyphs.
namespace TMPro
{
    public partial class TMP_FontAsset : UnityEngine.ScriptableObject
    {
    }
}

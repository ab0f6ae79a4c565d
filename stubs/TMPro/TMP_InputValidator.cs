// Stand-in for TextMeshPro's TMP_InputValidator: a custom check of each typed character.
namespace TMPro
{
    public abstract partial class TMP_InputValidator : UnityEngine.ScriptableObject
    {
    }
}

// Stand-in for UnityEngine.FontStyle (Unity engine).
namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}

// Stand-in for UnityEngine.GUIUtility (Unity engine): the clipboard, kept in memory.
namespace UnityEngine
{
    public partial class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = string.Empty;
    }
}

// Stand-in for UnityEngine.LayerMask (Unity engine): Unity's built-in layer names.
namespace UnityEngine
{
    public partial struct LayerMask
    {
        static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

        public static int NameToLayer(string layerName) => System.Array.IndexOf(s_Names, layerName);
    }
}

// Stand-in for UnityEngine.LayerMask (Unity engine): Unity's built-in layer names and the game's own.
namespace UnityEngine
{
    public partial struct LayerMask
    {
        static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
            "ShadowUser", null, null, "PostEffect" };   // the game's own layers (its tag manager) from 8 on;
        // PostEffect is the outline layer OutLinePP's camera draws (mask 1 << 11)

        public static int NameToLayer(string layerName) => System.Array.IndexOf(s_Names, layerName);
    }
}

// Stand-in for UnityEngine.LightmapSettings (Unity engine): the scene's lightmaps and their mode.
namespace UnityEngine
{
    public static partial class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
        public static LightmapsMode lightmapsMode { get; set; } = LightmapsMode.CombinedDirectional;
    }
}

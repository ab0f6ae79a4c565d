// Stand-in for UnityEngine.LightmapData (Unity engine): one lightmap's colour texture.
namespace UnityEngine
{
    public partial class LightmapData
    {
        public Texture2D lightmapColor { get; set; }
    }
}

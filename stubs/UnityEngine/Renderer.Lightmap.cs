// Stand-in for UnityEngine.Renderer's lightmap settings (Unity engine): which lightmap it reads and where.
namespace UnityEngine
{
    public partial class Renderer
    {
        public int lightmapIndex = -1;
        public Vector4 lightmapScaleOffset = new Vector4(1f, 1f, 0f, 0f);
    }
}

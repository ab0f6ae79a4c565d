// Stand-in for UnityEngine.TrailRenderer (Unity engine): a renderer's settings; nothing is drawn.
namespace UnityEngine
{
    public partial class TrailRenderer : Renderer
    {
    }
}

// Stand-in for UnityEngine.Renderer's sorting (Unity engine): the layer name and order it would draw in.
namespace UnityEngine
{
    public partial class Renderer
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }
}

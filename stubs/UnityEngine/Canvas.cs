// Stand-in for UnityEngine.Canvas (Unity engine): render settings only; nothing is drawn.
namespace UnityEngine
{
    public partial class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
    }
}

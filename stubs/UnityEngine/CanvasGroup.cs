// Stand-in for Unity's UnityEngine.CanvasGroup: the alpha of a UI subtree.
namespace UnityEngine
{
    public sealed partial class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }
}

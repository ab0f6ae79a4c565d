// Stand-in for Unity's UnityEngine.CanvasGroup: alpha and input flags for a UI subtree.
namespace UnityEngine
{
    public sealed partial class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}

// Stand-in for UnityEngine.CanvasGroup (Unity engine): the group's alpha.
namespace UnityEngine
{
    public partial class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }
}

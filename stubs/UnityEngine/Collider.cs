// Stand-in for UnityEngine.Collider (Unity engine): no physics is simulated.
namespace UnityEngine
{
    public partial class Collider : Component
    {
        public bool enabled = true;
    }
}

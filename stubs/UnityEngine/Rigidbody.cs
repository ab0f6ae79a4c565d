// Stand-in for UnityEngine.Rigidbody (Unity engine): no physics; MovePosition moves the object.
namespace UnityEngine
{
    public partial class Rigidbody : Component
    {
        public Vector3 position => transform.position;
        public void MovePosition(Vector3 position) => transform.position = position;
    }
}

// Stand-in for UnityEngine.Transform (Unity engine): Translate by components in a given space.
namespace UnityEngine
{
    public partial class Transform
    {
        public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);
    }
}

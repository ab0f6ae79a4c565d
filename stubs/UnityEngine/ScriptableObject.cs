// Stand-in for UnityEngine.ScriptableObject (Unity engine): a data asset.
namespace UnityEngine
{
    public partial class ScriptableObject : Object
    {
    }
}

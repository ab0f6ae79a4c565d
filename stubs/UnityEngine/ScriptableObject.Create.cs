// Stand-in for UnityEngine.ScriptableObject (Unity engine): creating an instance in code.
namespace UnityEngine
{
    public partial class ScriptableObject
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T { name = "" };
    }
}

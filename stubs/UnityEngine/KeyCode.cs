// Stand-in for UnityEngine.KeyCode (Unity engine); only the keys the code names, with Unity's values.
namespace UnityEngine
{
    public enum KeyCode { None = 0, A = 97, F5 = 286 }
}

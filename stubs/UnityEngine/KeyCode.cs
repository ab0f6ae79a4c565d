// Stand-in for UnityEngine.KeyCode (Unity engine); only the keys the code names, with Unity's values.
namespace UnityEngine
{
    public enum KeyCode { None = 0, Backspace = 8, Return = 13, A = 97, F5 = 286 }
}

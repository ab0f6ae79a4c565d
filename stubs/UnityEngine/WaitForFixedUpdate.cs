// Stand-in for UnityEngine.WaitForFixedUpdate (Unity engine).
namespace UnityEngine
{
    public sealed partial class WaitForFixedUpdate : YieldInstruction { }
}

// Stand-in for UnityEngine.WaitForEndOfFrame (Unity engine).
namespace UnityEngine
{
    public sealed partial class WaitForEndOfFrame : YieldInstruction { }
}

// Stand-in for UnityEngine.YieldInstruction (Unity engine).
namespace UnityEngine
{
    public partial class YieldInstruction { }
}

// Stand-in for UnityEngine.Animator (Unity engine).
namespace UnityEngine
{
    public partial class Animator : Behaviour
    {
    }
}

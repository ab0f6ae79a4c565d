// Stand-in for UnityEngine.FlareLayer (Unity engine): a camera's lens flare switch; nothing is drawn.
namespace UnityEngine
{
    public partial class FlareLayer : Behaviour
    {
    }
}

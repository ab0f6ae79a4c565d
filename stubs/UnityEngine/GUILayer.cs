// Stand-in for UnityEngine.GUILayer (Unity engine, before 2019.3): a camera's GUITexture/GUIText switch; nothing is drawn.
namespace UnityEngine
{
    public partial class GUILayer : Behaviour
    {
    }
}

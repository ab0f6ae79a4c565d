// Stand-in for UnityEngine.GUIText (Unity engine, before 2019.3): a screen text's material; nothing is drawn.
namespace UnityEngine
{
    public partial class GUIText : Behaviour
    {
        public Material material;
    }
}

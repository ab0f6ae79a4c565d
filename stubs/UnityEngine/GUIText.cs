// Stand-in for UnityEngine.GUIText (Unity engine, before 2019.3): screen text and its material; nothing is drawn.
namespace UnityEngine
{
    public partial class GUIText : Behaviour
    {
        public string text;
        public Material material;
    }
}

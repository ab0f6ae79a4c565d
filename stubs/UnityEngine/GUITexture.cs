// Stand-in for UnityEngine.GUITexture (Unity engine, before 2019.3): a screen texture's tint; nothing is drawn.
namespace UnityEngine
{
    public partial class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }
}

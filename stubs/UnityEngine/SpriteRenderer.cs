// Stand-in for UnityEngine.SpriteRenderer (Unity engine): its sprite, color and draw size; nothing is drawn.
namespace UnityEngine
{
    public partial class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Vector2 size;
    }
}

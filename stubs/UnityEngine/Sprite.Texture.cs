// Stand-in for UnityEngine.Sprite (Unity engine), part 2: the texture rect a sprite shows.
namespace UnityEngine
{
    public partial class Sprite
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }
}

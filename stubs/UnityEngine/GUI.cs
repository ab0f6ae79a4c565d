// Stand-in for UnityEngine.GUI (Unity engine): the immediate-mode drawing state; nothing is drawn.
namespace UnityEngine
{
    public static partial class GUI
    {
        public static int depth { get; set; }
        public static Color color { get; set; } = Color.white;

        public static void DrawTexture(Rect position, Texture image) { }

        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) { }
    }
}

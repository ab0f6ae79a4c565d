// Stand-in for Unity's UnityEngine.UI.RawImage: a Graphic showing a texture.
namespace UnityEngine.UI
{
    public partial class RawImage : MaskableGraphic
    {
        public Texture texture;
    }
}

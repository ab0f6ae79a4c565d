// Stand-in for UnityEngine.Texture (Unity engine): a texture's size; nothing is drawn.
namespace UnityEngine
{
    public partial class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }
}

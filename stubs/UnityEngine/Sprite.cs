// Stand-in for UnityEngine.Sprite (Unity engine): an image asset; the art is not in the repository.
namespace UnityEngine
{
    public partial class Sprite : Object
    {
    }
}

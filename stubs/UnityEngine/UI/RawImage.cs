// Stand-in for Unity's UnityEngine.UI.RawImage: a Graphic.
namespace UnityEngine.UI
{
    public partial class RawImage : MaskableGraphic
    {
    }
}

// Stand-in for UnityEngine.Light (Unity engine): a light's colour; nothing is lit.
namespace UnityEngine
{
    public partial class Light : Behaviour
    {
        public Color color = Color.white;
    }
}

// Stand-in for UnityEngine.Light (Unity engine): a light's colour and intensity; nothing is lit.
namespace UnityEngine
{
    public partial class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
    }
}

// Stand-in for UnityEngine.Gradient (Unity engine): its colour keys.
namespace UnityEngine
{
    public partial class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
    }
}

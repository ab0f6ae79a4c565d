// Stand-in for UnityEngine.Shader (Unity engine): every shader counts as supported.
namespace UnityEngine
{
    public partial class Shader
    {
        public bool isSupported => true;
    }
}

// Stand-in for UnityEngine.Shader (Unity engine): a shader is known by its name; nothing is compiled.
namespace UnityEngine
{
    public partial class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }
}

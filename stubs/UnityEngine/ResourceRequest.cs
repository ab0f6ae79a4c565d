// Stand-in for UnityEngine.ResourceRequest (Unity engine).
namespace UnityEngine
{
    public partial class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}

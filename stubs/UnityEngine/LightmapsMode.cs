// Stand-in for UnityEngine.LightmapsMode (Unity engine).
namespace UnityEngine
{
    public enum LightmapsMode { NonDirectional = 0, CombinedDirectional = 1 }
}

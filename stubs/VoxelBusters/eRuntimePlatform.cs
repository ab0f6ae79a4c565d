// Stand-in for VoxelBusters Native Plugins' eRuntimePlatform.
namespace VoxelBusters.NativePlugins
{
    public enum eRuntimePlatform { UNKNOWN, IOS, ANDROID, AMAZON }
}

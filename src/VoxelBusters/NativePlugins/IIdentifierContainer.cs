// Stand-in for VoxelBusters Native Plugins' IIdentifierContainer (an id with per-platform values).
namespace VoxelBusters.NativePlugins
{
    public interface IIdentifierContainer
    {
        string GlobalID { get; }
        PlatformValue[] PlatformIDs { get; }
    }
}

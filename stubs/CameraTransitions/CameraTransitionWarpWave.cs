// Stand-in for the Camera Transitions package: the warp wave effect's directions.
namespace CameraTransitions
{
    public class CameraTransitionWarpWave
    {
        public enum Modes { Horizontal, Vertical }
    }
}

// Stand-in for the Camera Transitions package: the flip effect's directions.
namespace CameraTransitions
{
    public class CameraTransitionFlip
    {
        public enum Modes { Horizontal, Vertical }
    }
}

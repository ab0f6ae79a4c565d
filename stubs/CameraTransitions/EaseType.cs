// Stand-in for the Camera Transitions package: the easing curves a transition's progress can follow.
namespace CameraTransitions
{
    public enum EaseType { Linear, Quadratic, Cubic, Quartic }

    public enum EaseMode { In, Out, InOut }
}

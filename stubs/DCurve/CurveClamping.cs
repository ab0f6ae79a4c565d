// Replacement for the DCurve clamping: what a controller does at the end of its spline.
namespace DCurve
{
    public enum CurveClamping
    {
        Clamp,
        Loop,
        PingPong,
    }
}

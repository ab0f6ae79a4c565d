// Replacement for the DCurve position mode: how a controller's positions are given.
namespace DCurve
{
    public enum CurvePositionMode
    {
        Relative,   // 0..1 of the length
        WorldUnits, // distance along the spline
    }
}

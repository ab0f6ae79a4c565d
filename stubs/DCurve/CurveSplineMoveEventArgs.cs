// Replacement for the DCurve controller move event's arguments (its listeners here read none).
namespace DCurve
{
    public class CurveSplineMoveEventArgs
    {
    }
}

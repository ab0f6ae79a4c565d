// Replacement for the DCurve controller move event's arguments.
using DCurve.Controllers;

namespace DCurve
{
    public class CurveSplineMoveEventArgs
    {
        public readonly CurveController Sender;
        public readonly float Distance;

        public CurveSplineMoveEventArgs(CurveController sender, float distance)
        {
            Sender = sender;
            Distance = distance;
        }
    }
}

// Replacement for the DCurve controller move event.
using UnityEngine.Events;

namespace DCurve
{
    public class CurveSplineMoveEvent : UnityEvent<CurveSplineMoveEventArgs>
    {
    }
}

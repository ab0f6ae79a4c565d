// Stand-in for Unity's UnityEngine.Events.UnityEvent<T0, T1, T2>: a base of events with three arguments.
namespace UnityEngine.Events
{
    public partial class UnityEvent<T0, T1, T2>
    {
    }
}

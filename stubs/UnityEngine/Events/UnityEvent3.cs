// Stand-in for Unity's UnityEngine.Events.UnityEvent<T0, T1, T2>: listeners added at run time, called in the order added.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public partial class UnityEvent<T0, T1, T2>
    {
        readonly List<UnityAction<T0, T1, T2>> m_Listeners = new List<UnityAction<T0, T1, T2>>();

        public void AddListener(UnityAction<T0, T1, T2> call)
        {
            m_Listeners.Add(call);
        }

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (var call in m_Listeners.ToArray())
            {
                call(arg0, arg1, arg2);
            }
        }
    }
}

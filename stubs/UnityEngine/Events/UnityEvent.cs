// Stand-in for Unity's UnityEngine.Events.UnityEvent<T0>: listeners added at run time, called in the order added.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public partial class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> m_Listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            m_Listeners.Add(call);
        }

        // Removes the listeners of the same method on an equal target.
        public void RemoveListener(UnityAction<T0> call)
        {
            m_Listeners.RemoveAll(l => l.Method == call.Method && Equals(l.Target, call.Target));
        }

        public void RemoveAllListeners()
        {
            m_Listeners.Clear();
        }

        public void Invoke(T0 arg0)
        {
            foreach (var call in m_Listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}

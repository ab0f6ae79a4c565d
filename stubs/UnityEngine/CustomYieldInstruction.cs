// Stand-in for UnityEngine.CustomYieldInstruction (Unity engine): the coroutine waits while keepWaiting is true.
using System.Collections;

namespace UnityEngine
{
    public abstract partial class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
}

// Stand-in for UnityEngine.Coroutine (Unity engine): a running IEnumerator (with its nested ones) and what it waits for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal object m_Wait;
        internal double m_ResumeTime;
        internal int m_StepFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator root)
        {
            m_Owner = owner;
            m_Stack.Push(root);
        }

        internal void Stop() { m_Done = true; m_Stack.Clear(); EngineHost.s_Coroutines.Remove(this); }

        // Runs until the routine yields something to wait for, or ends.
        internal void Step()
        {
            m_StepFrame = Time.frameCount;
            m_Wait = null;
            while (!m_Done)
            {
                if (m_Stack.Count == 0) { Stop(); return; }
                var e = m_Stack.Peek();
                bool moved;
                try { moved = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Stop(); return; }
                if (m_Done) return;
                if (!moved) { m_Stack.Pop(); continue; }
                object cur = e.Current;
                if (cur is IEnumerator nested) { m_Stack.Push(nested); continue; }
                m_Wait = cur;
                if (cur is WaitForSeconds w) m_ResumeTime = EngineHost.s_Time + w.m_Seconds;
                return;
            }
        }

        internal bool Ready(EngineHost.Phase phase)
        {
            if (m_Done) return false;
            switch (m_Wait)
            {
                case WaitForEndOfFrame _: return phase == EngineHost.Phase.EndOfFrame;
                case WaitForFixedUpdate _: return phase == EngineHost.Phase.Fixed;
                default:
                    if (phase != EngineHost.Phase.Update) return false;
                    switch (m_Wait)
                    {
                        case WaitForSeconds _: return m_StepFrame < Time.frameCount && EngineHost.s_Time >= m_ResumeTime - 1e-5;
                        case Coroutine c: return c.m_Done;
                        case AsyncOperation op: return op.isDone;
                        default: return m_StepFrame < Time.frameCount;
                    }
            }
        }
    }
}

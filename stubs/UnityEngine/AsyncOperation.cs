// Stand-in for UnityEngine.AsyncOperation (Unity engine): a coroutine yielding it resumes once isDone.
using System;

namespace UnityEngine
{
    public partial class AsyncOperation : YieldInstruction
    {
        bool m_Done;
        Action<AsyncOperation> m_Completed;
        public bool isDone => m_Done;
        public float progress { get; internal set; }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed
        {
            add { if (m_Done) value(this); else m_Completed += value; }
            remove { m_Completed -= value; }
        }

        protected internal void Complete()
        {
            if (m_Done) return;
            progress = 1f;
            m_Done = true;
            m_Completed?.Invoke(this);
        }
    }
}

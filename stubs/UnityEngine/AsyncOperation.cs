// Stand-in for UnityEngine.AsyncOperation (Unity engine): a coroutine yielding it resumes once isDone.

namespace UnityEngine
{
    public partial class AsyncOperation : YieldInstruction
    {
        bool m_Done;
        public bool isDone => m_Done;
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;

        protected internal void Complete()
        {
            if (m_Done) return;
            progress = 1f;
            m_Done = true;
        }
    }
}

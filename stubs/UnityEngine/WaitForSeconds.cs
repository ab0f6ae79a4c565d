// Stand-in for UnityEngine.WaitForSeconds (Unity engine): waits in scaled time.
namespace UnityEngine
{
    public sealed partial class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
}

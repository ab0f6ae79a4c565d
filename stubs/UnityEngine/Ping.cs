// Stand-in for UnityEngine.Ping (Unity engine): sends a real ICMP echo; isDone turns true when the reply comes.
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed partial class Ping
    {
        volatile bool m_Done;

        public Ping(string address)
        {
            Task.Run(() =>
            {
                try
                {
                    using (var p = new System.Net.NetworkInformation.Ping())
                    {
                        var reply = p.Send(address, 2000);
                        if (reply.Status == System.Net.NetworkInformation.IPStatus.Success) m_Done = true;
                    }
                }
                catch (System.Exception) { }
            });
        }

        public bool isDone => m_Done;
    }
}

// Stand-in for UnityEngine.Ping (Unity engine): sends a real ICMP echo; isDone turns true when the reply comes.
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed partial class Ping
    {
        volatile bool m_Done;
        volatile int m_Time = -1;

        public Ping(string address)
        {
            ip = address;
            Task.Run(() =>
            {
                try
                {
                    using (var p = new System.Net.NetworkInformation.Ping())
                    {
                        var reply = p.Send(address, 2000);
                        if (reply.Status == System.Net.NetworkInformation.IPStatus.Success) { m_Time = (int)reply.RoundtripTime; m_Done = true; }
                    }
                }
                catch (System.Exception) { }
            });
        }

        public string ip { get; }
        public bool isDone => m_Done;
        public int time => m_Time;
        public void DestroyPing() { }
    }
}

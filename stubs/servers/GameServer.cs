// Stand-in for the game's socket server: TCP on 127.0.0.1, v2 or v1 frames, run in-process.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Servers
{
    /// <summary>
    /// Answers each request frame with a frame of the same id (and, in v2, the same session) whose
    /// body is Answer(id, body). v2 frame: [int32 size][int16 id][body][uint32 session], machine byte
    /// order, size counting the whole frame. v1 frame: mark, checksum, sync key, player id, length
    /// (2+2+4+8+2 bytes, big-endian), then the 16-bit id and the body; length counts id and body.
    /// </summary>
    public class GameServer
    {
        const ushort MARK = 0xAAAC;

        public Func<uint, byte[], byte[]> Answer = (id, body) => body;

        readonly bool _v1;
        readonly List<Socket> _clients = new List<Socket>();
        TcpListener _listener;

        public GameServer(bool v1 = false)
        {
            _v1 = v1;
        }

        public int Clients
        {
            get { lock (_clients) return _clients.Count; }
        }

        /// <summary>Listens on 127.0.0.1; port 0 picks a free one. Returns the port.</summary>
        public int Start(int port = 0)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Spawn(Accept);
            return ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            _listener.Stop();
            CloseClients();
        }

        /// <summary>Sends bytes unrequested to every client: a frame from Frame, or any bytes.</summary>
        public void Push(byte[] data)
        {
            foreach (Socket s in Snapshot())
            {
                Send(s, data);
            }
        }

        public void CloseClients()
        {
            foreach (Socket s in Snapshot())
            {
                try { s.Shutdown(SocketShutdown.Both); } catch (Exception) { }   // its Serve may have closed it already
                s.Close();
            }
        }

        public byte[] Frame(uint id, byte[] body, uint session = 0, uint syncKey = 0, ulong playerId = 0)
        {
            if (!_v1)
            {
                int size = 4 + 2 + body.Length + 4;
                byte[] f = new byte[size];
                BitConverter.GetBytes(size).CopyTo(f, 0);
                BitConverter.GetBytes((short)id).CopyTo(f, 4);
                body.CopyTo(f, 6);
                BitConverter.GetBytes(session).CopyTo(f, 6 + body.Length);
                return f;
            }
            int len = 2 + body.Length;
            byte[] b = new byte[18 + len];
            Put(b, 0, MARK, 2);
            Put(b, 2, (ulong)((len ^ 0xAABB) & 0x88AA), 2);
            Put(b, 4, syncKey, 4);
            Put(b, 8, playerId, 8);
            Put(b, 16, (ulong)len, 2);
            Put(b, 18, id, 2);
            body.CopyTo(b, 20);
            return b;
        }

        void Accept()
        {
            while (true)
            {
                Socket s;
                try { s = _listener.AcceptSocket(); }
                catch (Exception) { return; }
                lock (_clients) _clients.Add(s);
                Spawn(() => Serve(s));
            }
        }

        void Serve(Socket s)
        {
            byte[] buf = new byte[8192];
            int len = 0, used;
            try
            {
                while (true)
                {
                    if (len == buf.Length) Array.Resize(ref buf, buf.Length * 2);
                    int n = s.Receive(buf, len, buf.Length - len, SocketFlags.None);
                    if (n <= 0) break;
                    len += n;
                    while ((used = Reply(s, buf, len)) > 0)
                    {
                        len -= used;
                        Array.Copy(buf, used, buf, 0, len);
                    }
                    if (used < 0) break;
                }
            }
            catch (Exception) { }
            lock (_clients) _clients.Remove(s);
            s.Close();
        }

        // Answers the first frame in buf; returns its size, 0 if incomplete, -1 if malformed.
        int Reply(Socket s, byte[] buf, int len)
        {
            if (!_v1)
            {
                if (len < 4) return 0;
                int size = BitConverter.ToInt32(buf, 0);
                if (size < 10) return -1;
                if (len < size) return 0;
                uint id = (ushort)BitConverter.ToInt16(buf, 4);
                byte[] body = new byte[size - 10];
                Array.Copy(buf, 6, body, 0, body.Length);
                Send(s, Frame(id, Answer(id, body), BitConverter.ToUInt32(buf, size - 4)));
                return size;
            }
            if (len < 18) return 0;
            int dataLen = (int)Get(buf, 16, 2);
            if (Get(buf, 0, 2) != MARK || dataLen < 2) return -1;
            if (len < 18 + dataLen) return 0;
            uint pid = (uint)Get(buf, 18, 2);
            byte[] data = new byte[dataLen - 2];
            Array.Copy(buf, 20, data, 0, data.Length);
            Send(s, Frame(pid, Answer(pid, data), 0, (uint)Get(buf, 4, 4), Get(buf, 8, 8)));
            return 18 + dataLen;
        }

        static void Send(Socket s, byte[] data)
        {
            lock (s)
            {
                try { s.Send(data); } catch (Exception) { }
            }
        }

        static void Put(byte[] b, int at, ulong v, int n)
        {
            for (int i = n - 1; i >= 0; i--, v >>= 8) b[at + i] = (byte)v;
        }

        static ulong Get(byte[] b, int at, int n)
        {
            ulong v = 0;
            for (int i = 0; i < n; i++) v = (v << 8) | b[at + i];
            return v;
        }

        List<Socket> Snapshot()
        {
            lock (_clients) return new List<Socket>(_clients);
        }

        static void Spawn(ThreadStart run)
        {
            Thread t = new Thread(run);
            t.IsBackground = true;
            t.Start();
        }
    }
}

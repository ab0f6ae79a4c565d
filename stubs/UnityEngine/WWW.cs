// Stand-in for UnityEngine.WWW (Unity engine): reads http(s) URLs over real HTTP and file:// URLs from disk, on a worker thread.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public partial class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient();
        readonly Task m_Task;
        long m_Read, m_Length;
        byte[] m_Bytes;
        string m_Error;

        public WWW(string url)
        {
            this.url = url;
            m_Task = Task.Run(Load);
        }

        public string url { get; }
        public bool isDone => m_Task.IsCompleted;
        public float progress => isDone ? 1f : m_Length > 0 ? (float)m_Read / m_Length : 0f;
        public string error => isDone ? m_Error : null;
        public byte[] bytes => isDone && m_Bytes != null ? m_Bytes : new byte[0];
        public override bool keepWaiting => !isDone;

        void Load()
        {
            try
            {
                if (url.StartsWith("file://"))
                {
                    string path = new Uri(url).LocalPath;
                    if (!File.Exists(path)) { m_Error = "Couldn't open file " + path; return; }
                    using (Stream s = File.OpenRead(path)) Read(s, s.Length);
                    return;
                }
                using (HttpResponseMessage resp = s_Http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead).Result)
                {
                    if (!resp.IsSuccessStatusCode) { m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase; return; }
                    using (Stream s = resp.Content.ReadAsStreamAsync().Result) Read(s, resp.Content.Headers.ContentLength ?? 0);
                }
            }
            catch (Exception e)
            {
                m_Error = e.GetBaseException().Message;
            }
        }

        void Read(Stream s, long length)
        {
            m_Length = length;
            var ms = new MemoryStream();
            byte[] buf = new byte[65536];
            int n;
            while ((n = s.Read(buf, 0, buf.Length)) > 0) { ms.Write(buf, 0, n); m_Read += n; }
            m_Bytes = ms.ToArray();
        }

        /// <summary>
        /// Does not abort the load, unlike Unity, whose Dispose stops the request.
        /// </summary>
        public void Dispose() { }
    }
}

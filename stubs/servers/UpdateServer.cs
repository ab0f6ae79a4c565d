// Stand-in for the game's update (CDN/config) server: HTTP on 127.0.0.1 serving the version JSON, the file lists and files of a folder, and taking log uploads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace Servers
{
    /// <summary>
    /// Folder layout: version.txt (the version "a.b.c.d"), script/ (.lua and .pb files), res/ (the rest).
    /// GET /version/... gives the version JSON (all values strings), /FileList_Script.txt and
    /// /FileList_Res.txt list the two folders ({"UpdateList":[{name,hash,size,delete}]}, hash = MD5 hex),
    /// /script/NAME and /res/NAME give the files; POST /upload stores the body in Uploads.
    /// </summary>
    public class UpdateServer : IDisposable
    {
        public readonly string Root;
        public readonly int Port;
        public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/"; } }
        // Keys added here go into the version JSON too, over the computed ones (e.g. "uploading", "uploadLog").
        public readonly Dictionary<string, string> Extra = new Dictionary<string, string>();
        public readonly List<string> Uploads = new List<string>();
        // "METHOD path" of every request, in order.
        public readonly List<string> Requests = new List<string>();
        HttpListener listener;

        public UpdateServer(string root, int port)
        {
            Root = root;
            Port = port;
        }

        public UpdateServer Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            Task.Run(Loop);
            return this;
        }

        public void Dispose()
        {
            if (listener != null)
                listener.Close();
            listener = null;
        }

        async Task Loop()
        {
            HttpListener l = listener;
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await l.GetContextAsync(); }
                catch (Exception) { return; }
                try { Handle(ctx); }
                catch (Exception) { ctx.Response.StatusCode = 500; }
                ctx.Response.Close();
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
            lock (Requests) Requests.Add(ctx.Request.HttpMethod + " " + path);
            byte[] body = null;
            if (ctx.Request.HttpMethod == "POST" && path == "upload")
            {
                using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    lock (Uploads) Uploads.Add(reader.ReadToEnd());
                body = new byte[0];
            }
            else if (path.StartsWith("version/"))
                body = Encoding.UTF8.GetBytes(VersionJson());
            else if (path == "FileList_Script.txt")
                body = Encoding.UTF8.GetBytes(FileList("script"));
            else if (path == "FileList_Res.txt")
                body = Encoding.UTF8.GetBytes(FileList("res"));
            else if ((path.StartsWith("script/") || path.StartsWith("res/")) && !path.Contains("..") && File.Exists(Path.Combine(Root, path)))
                body = File.ReadAllBytes(Path.Combine(Root, path));
            if (body == null)
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
        }

        string VersionJson()
        {
            var d = new Dictionary<string, string>
            {
                ["version"] = File.ReadAllText(Path.Combine(Root, "version.txt")).Trim(),
                ["update"] = BaseUrl,
                ["down"] = "type=1,url=" + BaseUrl + "down/,package=",
                ["scriptHash"] = Md5(Encoding.UTF8.GetBytes(FileList("script"))),
                ["resHash"] = Md5(Encoding.UTF8.GetBytes(FileList("res"))),
                ["scriptPath"] = "script/",
                ["resPath"] = "res/",
                ["scriptListPath"] = "FileList_Script.txt",
                ["resListPath"] = "FileList_Res.txt",
            };
            foreach (var kv in Extra)
                d[kv.Key] = kv.Value;
            return JsonSerializer.Serialize(d);
        }

        string FileList(string folder)
        {
            string dir = Path.Combine(Root, folder);
            var units = !Directory.Exists(dir) ? new List<object>() : Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(f =>
            {
                byte[] data = File.ReadAllBytes(f);
                return (object)new { name = Path.GetFileName(f), hash = Md5(data), size = data.Length, delete = false };
            }).ToList();
            return JsonSerializer.Serialize(new { UpdateList = units });
        }

        static string Md5(byte[] data)
        {
            return Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
        }
    }
}

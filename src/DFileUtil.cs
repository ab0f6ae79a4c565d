using System;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// File helpers for install and update. The string-returning calls give null on success and the
/// error message otherwise.
/// </summary>
public static class DFileUtil
{
    static readonly HttpClient http = new HttpClient();

    /// <summary>
    /// A URL that WWW can read for a file under StreamingAssets.
    /// </summary>
    public static string GetStreamingPath(string rel)
    {
        string path = Application.streamingAssetsPath + "/" + rel;
        return path.Contains("://") ? path : "file://" + path;
    }

    public static string WriteFile(byte[] data, string path)
    {
        try
        {
            CreateDir(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
            return null;
        }
        catch (Exception e)
        {
            return e.Message;
        }
    }

    public static string WriteFile(string path, string text, bool append)
    {
        try
        {
            CreateDir(Path.GetDirectoryName(path));
            if (append)
                File.AppendAllText(path, text);
            else
                File.WriteAllText(path, text);
            return null;
        }
        catch (Exception e)
        {
            return e.Message;
        }
    }

    public static bool DeleteFile(string path)
    {
        try
        {
            File.Delete(path);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static bool FileExists(string path)
    {
        return File.Exists(path);
    }

    public static void CreateDir(string path)
    {
        if (!string.IsNullOrEmpty(path))
            Directory.CreateDirectory(path);
    }

    public static void DeleteDir(string path)
    {
        if (Directory.Exists(path))
            Directory.Delete(path, true);
    }

    public static bool CopyFile(string src, string dest, bool overwrite)
    {
        try
        {
            CreateDir(Path.GetDirectoryName(dest));
            File.Copy(src, dest, overwrite);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Reads a StreamingAssets file through WWW and waits for it, so it works where StreamingAssets
    /// is inside a package.
    /// </summary>
    public static string WWWCopyStreamingAssetsFile(string src, string dest)
    {
        WWW www = new WWW(GetStreamingPath(src));
        while (!www.isDone)
            Thread.Sleep(1);
        if (!string.IsNullOrEmpty(www.error))
            return www.error;
        return WriteFile(www.bytes, dest);
    }

    /// <summary>
    /// Downloads url to dest on a worker thread. progress(bytes so far, total) and end(error, null on
    /// success) are called on the main thread.
    /// </summary>
    public static void DownloadFile(string url, string dest, Action<int, int> progress, Action<string> end)
    {
        int len = 0;
        int total = 0;
        AsyncTask task = new AsyncTask();
        task.Update = () => { if (progress != null) progress(len, total); };
        task.Do = (args, t) =>
        {
            try
            {
                using (HttpResponseMessage resp = http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead).Result)
                {
                    resp.EnsureSuccessStatusCode();
                    total = (int)(resp.Content.Headers.ContentLength ?? 0);
                    CreateDir(Path.GetDirectoryName(dest));
                    using (Stream input = resp.Content.ReadAsStreamAsync().Result)
                    using (FileStream output = File.Create(dest))
                    {
                        byte[] buffer = new byte[65536];
                        int n;
                        while ((n = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, n);
                            len += n;
                        }
                    }
                }
                return new object[1];
            }
            catch (Exception e)
            {
                return new object[] { e.GetBaseException().Message };
            }
        };
        task.Post = result => { if (end != null) end(result[0] as string); };
        task.Execute();
    }

    /// <summary>
    /// The hash that file lists carry: MD5 of the file's bytes as lowercase hex.
    /// </summary>
    public static string GetFileHash(string path)
    {
        using (MD5 md5 = MD5.Create())
        using (FileStream stream = File.OpenRead(path))
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in md5.ComputeHash(stream))
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}

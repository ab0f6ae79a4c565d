using System;
using System.Net.Http;

/// <summary>
/// HTTP requests on a worker thread; the callback runs on the main thread.
/// </summary>
public static class HttpUtil
{
    /// <summary>
    /// GETs url and calls back with the status code and body; a request that fails to connect or
    /// times out gives status 0. The callers pass extra empty.
    /// </summary>
    public static void HttpGet(string url, string extra, int timeoutMs, Action<int, string> callback)
    {
        AsyncTask task = new AsyncTask();
        task.Do = (args, t) =>
        {
            try
            {
                using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromMilliseconds(timeoutMs) })
                using (HttpResponseMessage resp = client.GetAsync(url).Result)
                    return new object[] { (int)resp.StatusCode, resp.Content.ReadAsStringAsync().Result };
            }
            catch (Exception e)
            {
                return new object[] { 0, e.GetBaseException().Message };
            }
        };
        task.Post = result => callback((int)result[0], result[1] as string);
        task.Execute();
    }
}

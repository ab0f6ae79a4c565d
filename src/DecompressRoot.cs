/*
 * Hosts the unpacking window and runs two jobs: copying a streaming-assets file to a destination
 * through WWW in a coroutine on CoroutineManager, and extracting a 7z archive with lzma inside an
 * AsyncTask. Both report progress through callbacks and finish by passing an error string to end.
 * InitUI must run before SetTitle or SetProgress, which write to the window it finds.
 */
using System;
using System.Collections;
using UnityEngine;

public class DecompressRoot : MonoBehaviour
{
    DeCompressWnd wnd;
    void Start()
    {
    }

    void Update()
    {

    }

    public void InitUI(GameObject ui)
    {
        ui.transform.SetParent(transform, false);
        wnd = ui.GetComponent<DeCompressWnd>();
    }

    public void StartCopy(string src, string dest, Action<float> progress, Action<string> end, Action<bool> exist)
    {
        string realpath = DFileUtil.GetStreamingPath(src);
        // Runs on the CoroutineManager singleton rather than on this component.
        MonoNewSingleton<CoroutineManager>.Instance.StartCoroutine(WWWCopyFileCoroutine(realpath, dest, progress, end, exist));
    }

    static IEnumerator WWWCopyFileCoroutine(string src, string dest, Action<float> progress, Action<string> end, Action<bool> exist)
    {
        WWW www = new WWW(src);
        while (!www.isDone)
        {
            // progress is invoked without a null check, so it must be supplied.
            progress(www.progress);
            yield return new WaitForEndOfFrame();
        }
        progress(1);
        yield return null;
        // On error, exist(false) then end(error) are called and nothing is written; on success
        // exist(true) comes before the write.
        if (!string.IsNullOrEmpty(www.error))
        {
            if (null != exist)
                exist(false);
            if (null != end)
                end(www.error);
            yield break;
        }
        if (null != exist)
            exist(true);
        // end receives whatever WriteFile returns.
        string error = DFileUtil.WriteFile(www.bytes, dest);

        if (null != end)
            end(error);

        yield return null;
    }


    /// <summary>
    /// Advanced by lzma through ref while Do runs and read by Update to report the fraction done.
    /// </summary>
    int iprogress = 0;
    public void StartDecompress(string src, string decompressDir, Action<float> progress, Action<string> end)
    {
        string realpath = DFileUtil.GetStreamingPath(src);

        lzma.get7zInfo(src, null);
        // Gives the progress denominator; e.g. 40 of 160 files extracted reports 0.25.
        int totalFiles = lzma.trueTotalFiles;

        AsyncTask task = new AsyncTask
        {
            Update = () =>
            {
                progress(iprogress / (float)totalFiles);
            },
            Go = (args) => { },
            Do = (args, pro) =>
            {
                try
                {
                    // Reset so a repeated extraction counts from zero.
                    iprogress = 0;
                    lzma.doDecompress7zip(src, decompressDir, ref iprogress, true, true);
                    return new object[] { null };
                }
                catch (Exception e)
                {
                    // Exceptions become their message so Post passes them to end instead of
                    // throwing.
                    return new object[] { e.Message };
                }

            },
            Post = (args) =>
            {
                // args[0] is null on success.
                end(args[0] as string);
            }
        };
        task.Execute(new object[0]);
    }

    /// <summary>
    /// Extracts synchronously first, then reports iprogress 100 times with a frame wait after each,
    /// then progress(1), a 0.2 second pause and an empty string to end.
    /// </summary>
    static IEnumerator DecompressFileCoroutine(string src, string decompressDir, Action<float> progress, Action<string> end)
    {
        int iprogress = 0;
        lzma.doDecompress7zip(src, decompressDir, ref iprogress, true, true);
        long totalsize = lzma.get7zSize(null, null, null);

        for (int i = 0; i < 100; i++)
        {
            progress(iprogress);
            yield return totalsize;
        }
        progress(1);
        yield return new WaitForSeconds(0.2f);

        end(string.Empty);
    }

    /// <summary>
    /// Both setters need wnd from InitUI.
    /// </summary>
    public void SetTitle(string title){
        wnd.title.text = title;
    }
    public void SetProgress(float progress){
        wnd.progress.value = progress;
    }
}

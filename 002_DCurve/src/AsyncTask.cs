using System;
using System.Collections;
using System.Threading.Tasks;

/// <summary>
/// Runs Do on a worker thread. Go runs first and Update every frame while Do works, Post gets Do's
/// result afterwards; these three run on the main thread, through a CoroutineManager coroutine.
/// </summary>
public class AsyncTask
{
    public Action Update;
    public Action<object[]> Go;
    public Func<object[], AsyncTask, object[]> Do;
    public Action<object[]> Post;

    public void Execute(params object[] args)
    {
        if (Go != null)
            Go(args);
        Task<object[]> work = Task.Run(() => Do(args, this));
        MonoNewSingleton<CoroutineManager>.Instance.StartCoroutine(Wait(work));
    }

    IEnumerator Wait(Task<object[]> work)
    {
        while (!work.IsCompleted)
        {
            if (Update != null)
                Update();
            yield return null;
        }
        if (Update != null)
            Update();
        if (Post != null)
            Post(work.Result);
    }
}

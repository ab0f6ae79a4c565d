using System;
using System.Collections;
using System.Threading.Tasks;

/// <summary>
/// Runs Do on a worker thread. Go runs first and Update every frame while Do works, Post gets Do's
/// result on a later frame; these three run on the main thread, through a CoroutineManager coroutine.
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

    // Post comes on a later frame than Execute even when Do is quick, as the callers expect: they
    // set their next step after Execute returns.
    IEnumerator Wait(Task<object[]> work)
    {
        do
        {
            if (Update != null)
                Update();
            yield return null;
        }
        while (!work.IsCompleted);
        if (Post != null)
            Post(work.Result);
    }
}

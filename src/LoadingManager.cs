/*
 * Loads one scene at a time through a coroutine. LoadScene turns away requests while a load is
 * running, clears the active scene's root objects, stores the scene id and starts doLoadscene.
 * doLoadscene steps through DoLoadLevel, which subclasses may override, then raises the static
 * actionSceneLoaded event and finally the caller's callback.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SceneManagement;

public class LoadingManager : MonoNewSingleton<LoadingManager>
{
    bool isSceneLoading = false;
    string sceneId;

    public static event Action<string> actionSceneLoaded; 

    void Start()
    {
    }

    public bool IsSceneLoading()
    {
        return isSceneLoading;
    }

    public bool LoadScene(string sceneId,Action callBack)
    {
        // A request made during a load returns false and is not queued, so the first caller's
        // sceneId stays in place.
        if (isSceneLoading)
        {
            return false;
        }

        FreeLoadedSceneObject();
        isSceneLoading = true;
        this.sceneId = sceneId;
        StartCoroutine(doLoadscene(callBack));
        return true;
    }

    public static void FreeLoadedSceneObject()
    {
        var scene = SceneManager.GetActiveScene();
        var objs = scene.GetRootGameObjects();
        foreach (var obj in objs)
        {
            DUtil.ClearGameObject(obj);
        }
    }

    IEnumerator doLoadscene(Action callBack)
    {
        IEnumerator loadLevel = DoLoadLevel();
        // DoLoadLevel is stepped by hand so that every value it yields, such as an AsyncOperation,
        // goes to Unity and an override's waits are kept.
        while (loadLevel.MoveNext())
        {
            yield return loadLevel.Current;
        }
        // The flag is cleared before the event and the callback run, so either of them can start
        // the next LoadScene.
        isSceneLoading = false;
        if (actionSceneLoaded != null)
        {
            actionSceneLoaded(this.sceneId);
        }
        if (callBack != null)
        {
            callBack();
        }
        yield return 0;
    }

    protected virtual IEnumerator DoLoadLevel()
    {
        yield return SceneManager.LoadSceneAsync(sceneId);
    }

    void Update()
    {
    }
}

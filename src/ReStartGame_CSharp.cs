/*
 * Restarts the game from a persistent object, then hands control to GameMain_CSharp.
 * RestartCoroutine unloads the scenes other than the restart scene, destroys all GameObjects
 * except itself and two named ones, additively loads the start scene, and unloads the restart
 * scene. Each scene step waits on Unity's async operation plus one extra frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class ReStartGame_CSharp : MonoBehaviour 
{
    const string UICamera_name = "UICamera";
    const string DoTween_name = "[DOTween]";

    const string ReStartScene_name = "ReStart_CSharp";
    const string StartScene_name = "StartMain";

    void Start()
    {
        // Persisting keeps this object and its coroutine alive when its own scene is unloaded.
        DontDestroyOnLoad(this.gameObject);
        StartCoroutine(RestartCoroutine());
    }

    IEnumerator RestartCoroutine()
    {       
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            Scene s = SceneManager.GetSceneAt(i);
            // The restart scene stays loaded until the start scene is in place.
            if (s.name == ReStartScene_name) continue;
            yield return LoadLevel(s.name, false);
        }

        yield return null;

        GameObject[] objs = Object.FindObjectsOfType<GameObject>();
        foreach (GameObject go in objs)
        {
            // Destroying a parent destroys its children, so later array entries may already be
            // gone.
            if (go == null) continue;
            if (go == this.gameObject) continue;
            if (go.name == UICamera_name) continue;
            if (go.name == DoTween_name) continue;
            DestroyImmediate(go);
        }

        yield return null;

        yield return LoadLevel(StartScene_name, true);

        yield return null;

        yield return LoadLevel(ReStartScene_name, false);

        yield return null;

        DestroyObject(this.gameObject);

        // DestroyObject takes effect only at the end of the frame, so this code still runs and
        // finds the GameMain_CSharp in the freshly loaded start scene.
        GameMain_CSharp gameMain = FindObjectOfType<GameMain_CSharp>();
        gameMain.GameStart();
    }

    protected virtual IEnumerator LoadLevel(string sceneName, bool bLoad)
    {
        // Forwarding each yielded AsyncOperation makes the caller wait until the operation
        // completes.
        IEnumerator it = DoLoadLevel(sceneName, bLoad);
        while (it.MoveNext())
        {
            yield return it.Current;
        }

        yield return null;
    }

    protected virtual IEnumerator DoLoadLevel(string sceneName, bool bLoad)
    {
        if (bLoad)
        {
            // Additive mode keeps the restart scene and persistent objects loaded.
            yield return SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
        }
        else
        {
            yield return SceneManager.UnloadSceneAsync(sceneName);
        }
    }

    // Update is called once per frame
    void Update () 
    {

    }
}

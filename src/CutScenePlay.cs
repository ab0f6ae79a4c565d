/*
 * Base player for one loaded cutscene object. Play takes the first DDirector.Cutscene found under
 * that object, scales its speed, starts it and reports completion through playEnd. Pause, Resume,
 * Next and ReSetDuration all act on that stored cutscene. Subclasses change the setup through
 * preHandle and getRoot.
 */
using System;
using UnityEngine;

/// <summary>
/// Cut scene play.战斗开始图腾类
/// </summary>
public class CutScenePlay : MonoBehaviour
{

    public Action<object, DDirector.CutsceneEventArgs, CutScenePlay> playEnd;
    private DDirector.Cutscene currCutScene;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Pres the handle.播放前的设置
    /// </summary>
    /// <param name="isRunTime">If set to <c>true</c> is run time.</param>
    public virtual void preHandle(bool isRunTime)
    {
    }
    /// <summary>
    /// Gets the root.根节点
    /// </summary>
    /// <returns>The root.</returns>
    public virtual GameObject getRoot()
    {

        BattleRoot root = CutSceneUtility.GetBattleRoot();
        if (root)
        {
            return root.gameObject;
        }

        return null;
    }
    /// <summary>
    /// Pres the play.会修改cutScene中绑定的属性值
    /// </summary>
    /// <returns>The play.</returns>
    /// <param name="data">Data.</param>
    /// <param name="battleRoot">Battle root.</param>
    /// <param name="cutscene">Cutscene.</param>
    public virtual DDirector.Cutscene PrePlay(CutSceneData data, GameObject battleRoot, GameObject cutscene)
    {

        DDirector.Cutscene cutScene = null;
        // The first match in hierarchy order is used; the result is null when there is none.
        DDirector.Cutscene[] cutScenes = cutscene.transform.GetComponentsInChildren<DDirector.Cutscene>();
        foreach (DDirector.Cutscene item in cutScenes)
        {
            cutScene = item;
            break;
        }
        return cutScene;
    }
    public virtual void Play(CutSceneData data, GameObject battleRoot, GameObject cutscene, float speed)
    {
        //摆放node节点位置
        currCutScene = PrePlay(data, battleRoot, cutscene);
        // playEnd must already be set, because it is called synchronously when no cutscene was
        // found.
        playCutScene(currCutScene, speed);
    }
    public virtual void Pause()
    {
        if (currCutScene)
        {
            currCutScene.Pause();
        }
    }
    public virtual void Resume()
    {
        if (currCutScene)
        {
            currCutScene.Play();
        }
    }
    public virtual void Next()
    {
        if (currCutScene)
        {
            currCutScene.Stop(true);
        }
    }
    public virtual void ReSetDuration(float duration)
    {
        if (currCutScene)
        {
            currCutScene.Duration = duration;
        }
    }
    private void playCutScene(DDirector.Cutscene cutScene, float speed)
    {
        if (cutScene)
        {
            // The existing speed is multiplied, not replaced: a playbackSpeed of 1.5 with speed 2
            // gives 3.
            cutScene.playbackSpeed *= speed;
            cutScene.Play();
            // PlayFinished passes this as the third argument so the listener knows which player
            // has finished.
            cutScene.CutsceneFinished += PlayFinished;
        }
        else
        {
            playEnd(null, null, this);
        }
    }
    void PlayFinished(object sender, DDirector.CutsceneEventArgs e)
    {
        playEnd(sender, e, this);
    }

}

using UnityEngine;

/// <summary>
/// Cut scene end play.战斗结束图腾播放类
/// </summary>
public class CutSceneEndPlay : CutScenePlay
{
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// At the end of a battle this switches the active root back to the battle root before
    /// playback.
    /// </summary>
    public override void preHandle(bool isRunTime)
    {
        CutSceneUtility.changeToBattleRoot();
    }
}

using UnityEngine;

/// <summary>
/// Cut scene start play.
/// </summary>
public class CutSceneStartPlay : CutScenePlay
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
    /// Nothing needs to be set up before this sequence plays.
    /// </summary>
    public override void preHandle(bool isRunTime)
    {
    }
}

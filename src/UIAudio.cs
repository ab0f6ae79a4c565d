using UnityEngine;

/// <summary>
/// Holds the click and long-press clips for a button; playing them is not done here.
/// </summary>
public class UIAudio : MonoBehaviour
{
    /// <summary>
    /// 点击的音乐
    /// </summary>
    public AudioClip click;

    /// <summary>
    /// 长按的音乐
    /// </summary>
    public AudioClip longPress;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

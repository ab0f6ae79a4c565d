/// <summary>
/// How a UI animation item ends: once, or back and forth.
/// </summary>
public enum UIAnimationEffect
{
    Normal,
    PingPong,
}

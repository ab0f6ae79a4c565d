/// <summary>
/// What a UI animation item tweens.
/// </summary>
public enum UIAnimationType
{
    Pos,
    Alpha,
    Scale,
    Rotation,
}

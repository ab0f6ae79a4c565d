/// <summary>
/// When a UI animation item starts: after the items before it, or together with its parent item.
/// </summary>
public enum StartType
{
    After,
    Parent,
}

/// <summary>
/// What a version change asks for (UpdateManager.GetUpdateType).
/// </summary>
public enum UpdateType
{
    None,
    Package,
    Resource,
    Optional,
}

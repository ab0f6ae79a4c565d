/// <summary>
/// Base of the SDK's plain (non-component) objects that Lua sees, such as the net handlers.
/// </summary>
public class DragonObject
{
}

// Stands in for part of the LuaFramework package: the notification its commands get.
namespace LuaFramework
{
    /// <summary>
    /// A notification handed to a command; Body carries its payload.
    /// </summary>
    public interface IMessage
    {
        object Body { get; }
    }
}

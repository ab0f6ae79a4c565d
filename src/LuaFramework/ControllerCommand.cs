// Stands in for part of the LuaFramework package: the base of its controller commands.
namespace LuaFramework
{
    /// <summary>
    /// Base of the commands run for a notification; Execute gets the message that was sent.
    /// </summary>
    public class ControllerCommand
    {
        public virtual void Execute(IMessage message)
        {
        }
    }
}

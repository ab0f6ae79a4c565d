// Stands in for part of the LuaFramework package: its socket message bytes (handed on to Lua as they are).
namespace LuaFramework
{
    /// <summary>
    /// The bytes of a socket message, handed on to Lua as they are.
    /// </summary>
    public class ByteBuffer
    {
    }
}

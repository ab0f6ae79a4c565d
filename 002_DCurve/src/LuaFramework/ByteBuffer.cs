namespace LuaFramework
{
    /// <summary>
    /// The bytes of a socket message, handed on to Lua as they are.
    /// </summary>
    public class ByteBuffer
    {
    }
}

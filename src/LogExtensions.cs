/// <summary>
/// this.Log(fmt, args): a formatted debug log through Debugger.
/// </summary>
public static class LogExtensions
{
    public static void Log(this object self, string fmt, params object[] args)
    {
        Debugger.Log(fmt, args);
    }
}

// Stands in for part of the LuaFramework package: Util.CallMethod, on the game's LuaMgr.
namespace LuaFramework
{
    public static class Util
    {
        /// <summary>
        /// Calls the Lua function module.func with args; null when it does not exist.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            return LuaMgr.Instance.CallFunction(module + "." + func, args);
        }
    }
}

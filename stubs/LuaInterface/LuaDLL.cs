// Replacement for tolua's LuaDLL: the Lua 5.4 C API from NuGet KeraLua's native lua54, the tolua_*/luaL_* helpers the
// wraps call (argument checks throw LuaException instead of a C-level error), and the luaopen_* C modules as module tables.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LuaCSFunction(IntPtr luaState);

    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
        LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8,
    }

    /// <summary>
    /// Only LUA_GCCOLLECT is named here; tolua's enum also names the other lua_gc options, such as
    /// LUA_GCSTOP and LUA_GCCOUNT.
    /// </summary>
    public enum LuaGCOptions { LUA_GCCOLLECT = 2 }

    public static class LuaIndexes
    {
        /// <summary>
        /// This is Lua 5.4's registry pseudo-index. tolua, built on Lua 5.1, uses -10000 and also
        /// has environment and globals indexes, which Lua 5.4 lacks.
        /// </summary>
        public const int LUA_REGISTRYINDEX = -1001000;
    }

    public static class LuaConst
    {
        public static bool openLuaSocket = false;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }

    public sealed class NoToLuaAttribute : Attribute { }

    public sealed class LuaByteBufferAttribute : Attribute { }

    /// <summary>Bytes that reach Lua as a Lua string.</summary>
    public struct LuaByteBuffer
    {
        public byte[] buffer;
        public LuaByteBuffer(byte[] buf) { buffer = buf; }
    }

    public static class LuaDLL
    {
        const string LUADLL = "lua54";
        public const int LUA_MULTRET = -1;
        static readonly bool[] flags = new bool[8];

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr luaL_newstate();
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_close(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_openlibs(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_gettop(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rotate(IntPtr L, int idx, int n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_absindex(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_checkstack(IntPtr L, int n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern LuaTypes lua_type(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_typename(IntPtr L, LuaTypes t);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern double lua_tonumberx(IntPtr L, int idx, out int isnum);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern long lua_tointegerx(IntPtr L, int idx, out int isnum);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_isinteger(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_toboolean(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_tothread(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_topointer(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_rawequal(IntPtr L, int a, int b);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushnumber")] static extern void pushnumber(IntPtr L, double n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushinteger(IntPtr L, long n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] static extern IntPtr lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushboolean(IntPtr L, bool b);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_xmove(IntPtr from, IntPtr to, int n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_getglobal(IntPtr L, string name);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_setglobal(IntPtr L, string name);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_getfield(IntPtr L, int idx, string k);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_setfield(IntPtr L, int idx, string k);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_rawget(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_rawgeti(IntPtr L, int idx, long n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawseti(IntPtr L, int idx, long n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_newuserdatauv(IntPtr L, UIntPtr size, int nuv);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_next(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern long lua_rawlen(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_pcallk(IntPtr L, int nargs, int nresults, int errfunc, IntPtr ctx, IntPtr k);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_resume(IntPtr L, IntPtr from, int nargs, out int nres);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_gc(IntPtr L, LuaGCOptions what, int data);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] static extern int luaL_loadbufferx(IntPtr L, byte[] buff, UIntPtr sz, string name, string mode);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_unref(IntPtr L, int t, int r);

        public static void lua_pop(IntPtr L, int n) { lua_settop(L, -n - 1); }
        public static void lua_newtable(IntPtr L) { lua_createtable(L, 0, 0); }
        public static int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc) { return lua_pcallk(L, nargs, nresults, errfunc, IntPtr.Zero, IntPtr.Zero); }
        public static int luaL_loadbuffer(IntPtr L, byte[] buff, int size, string name) { return luaL_loadbufferx(L, buff, (UIntPtr)size, name, null); }
        public static int lua_isuserdata(IntPtr L, int idx)
        {
            LuaTypes t = lua_type(L, idx);
            return t == LuaTypes.LUA_TUSERDATA || t == LuaTypes.LUA_TLIGHTUSERDATA ? 1 : 0;
        }

        public static double lua_tonumber(IntPtr L, int idx) { return lua_tonumberx(L, idx, out _); }
        // Lua 5.1 has one number type and prints 3 as "3": a whole number in the integer range goes in as an integer.
        public static void lua_pushnumber(IntPtr L, double n)
        {
            if (n == Math.Floor(n) && n >= long.MinValue && n < long.MaxValue) lua_pushinteger(L, (long)n);
            else pushnumber(L, n);
        }
        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) { lua_pushnil(L); return; }
            byte[] b = Encoding.UTF8.GetBytes(s);
            lua_pushlstring(L, b, (UIntPtr)b.Length);
        }
        public static void tolua_pushlstring(IntPtr L, byte[] b, int len) { lua_pushlstring(L, b, (UIntPtr)len); }

        public static byte[] lua_tobytes(IntPtr L, int idx)
        {
            IntPtr p = lua_tolstring(L, idx, out UIntPtr len);
            if (p == IntPtr.Zero) return null;
            byte[] b = new byte[(int)len];
            Marshal.Copy(p, b, 0, b.Length);
            return b;
        }
        public static string lua_tostring(IntPtr L, int idx)
        {
            byte[] b = lua_tobytes(L, idx);
            return b == null ? null : Encoding.UTF8.GetString(b);
        }
        public static string luaL_typename(IntPtr L, int idx) { return Marshal.PtrToStringAnsi(lua_typename(L, lua_type(L, idx))); }

        // Checks raise LuaException; the wraps catch it and hand it to toluaL_exception.
        static LuaException ArgError(IntPtr L, int n, string expected)
        {
            // The message names no function, unlike Lua's luaL_argerror, which reads "bad argument
            // #n to 'name' (...)".
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", n, expected, luaL_typename(L, n)));
        }
        public static double luaL_checknumber(IntPtr L, int n)
        {
            double d = lua_tonumberx(L, n, out int isnum);
            if (isnum == 0) throw ArgError(L, n, "number");
            return d;
        }
        public static bool luaL_checkboolean(IntPtr L, int n)
        {
            if (lua_type(L, n) != LuaTypes.LUA_TBOOLEAN) throw ArgError(L, n, "boolean");
            return lua_toboolean(L, n) != 0;
        }
        public static long tolua_checkint64(IntPtr L, int n)
        {
            if (lua_isinteger(L, n) != 0) return lua_tointegerx(L, n, out _);
            return (long)luaL_checknumber(L, n);
        }
        /// <summary>
        /// This pushes a native Lua 5.4 integer, where tolua pushes its own int64 userdata.
        /// </summary>
        public static void tolua_pushint64(IntPtr L, long n) { lua_pushinteger(L, n); }

        // A C# function reports an error by returning (error marker, message, level); the Lua closure that
        // LuaState puts around every registered function raises it, so no Lua error unwinds through C# frames.
        public static int luaL_throw(IntPtr L, string msg) { return PushError(L, msg, 2); }
        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            return PushError(L, msg ?? e.Message, (e as LuaException)?.raisedInLua == true ? 0 : 2);
        }
        static int PushError(IntPtr L, string msg, int level)
        {
            LuaState.Get(L).PushErrorMarker(L);
            lua_pushstring(L, msg);
            lua_pushinteger(L, level);
            return 3;
        }

        /// <summary>
        /// The bit is only stored in this C# array; tolua's tolua_setflag sets the flag inside its
        /// native library.
        /// </summary>
        public static void tolua_setflag(int bit, bool value) { flags[bit] = value; }

        // The Lua C modules LuaMgr opens: no package serves them and no C# calls into them, so each opens a module table.
        static int OpenModule(IntPtr L) { lua_newtable(L); return 1; }
        public static int luaopen_pb(IntPtr L) { return OpenModule(L); }
        public static int luaopen_protobuf_c(IntPtr L) { return OpenModule(L); }
        public static int luaopen_lpeg(IntPtr L) { return OpenModule(L); }
        public static int luaopen_bit(IntPtr L) { return OpenModule(L); }
        public static int luaopen_struct(IntPtr L) { return OpenModule(L); }
        public static int luaopen_crypt(IntPtr L) { return OpenModule(L); }
        public static int luaopen_mt_random(IntPtr L) { return OpenModule(L); }
        /// <summary>
        /// The module tables are empty, so cjson.encode and cjson.decode, for instance, are nil
        /// here, unlike in lua-cjson.
        /// </summary>
        public static int luaopen_cjson(IntPtr L) { return OpenModule(L); }
        public static int luaopen_cjson_safe(IntPtr L) { return OpenModule(L); }
        public static int luaopen_socket_core(IntPtr L) { return OpenModule(L); }
        public static int luaopen_mime_core(IntPtr L) { return OpenModule(L); }
    }
}

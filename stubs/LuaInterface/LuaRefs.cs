// Replacement for tolua's LuaBaseRef, LuaFunction, LuaTable, LuaDelegate, EventObject, LuaMisc and LuaException:
// C# handles on Lua values (registry references) and the call path from C# into Lua.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace LuaInterface
{
    public class LuaException : Exception
    {
        // Set on an error raised by Lua code, whose message already tells where it was raised.
        internal bool raisedInLua;

        public LuaException(string msg) : base(msg) { }
    }

    public abstract class LuaBaseRef : IDisposable
    {
        public int reference;
        protected LuaState luaState;

        protected LuaBaseRef(int reference, LuaState state)
        {
            this.reference = reference;
            luaState = state;
        }

        public void Dispose()
        {
            if (reference > 0 && luaState.L != IntPtr.Zero)
                LuaDLL.luaL_unref(luaState.L, LuaIndexes.LUA_REGISTRYINDEX, reference);
            reference = -1;
        }

        internal void PushRef(IntPtr L)
        {
            if (reference <= 0 || luaState.L == IntPtr.Zero) throw new LuaException("the Lua reference was disposed");
            LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, reference);
        }

        IntPtr Pointer()
        {
            if (reference <= 0 || luaState.L == IntPtr.Zero) return IntPtr.Zero;
            PushRef(luaState.L);
            IntPtr p = LuaDLL.lua_topointer(luaState.L, -1);
            LuaDLL.lua_pop(luaState.L, 1);
            return p;
        }

        // Two references are equal when they hold the same Lua value.
        public static bool operator ==(LuaBaseRef a, LuaBaseRef b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return a.luaState == b.luaState && a.Pointer() == b.Pointer();
        }

        public static bool operator !=(LuaBaseRef a, LuaBaseRef b) { return !(a == b); }
        public override bool Equals(object o) { return this == o as LuaBaseRef; }
        public override int GetHashCode() { return Pointer().GetHashCode(); }
    }

    public class LuaFunction : LuaBaseRef
    {
        List<object> args;

        public LuaFunction(int reference, LuaState state) : base(reference, state) { }

        /// <summary>Calls the function; its results, or null when it returns none. A Lua error throws LuaException.</summary>
        public object[] Call(params object[] args)
        {
            IntPtr L = luaState.L;
            int top = LuaDLL.lua_gettop(L);
            PushRef(L);
            int n = args == null ? 0 : args.Length;
            for (int i = 0; i < n; i++) ToLua.Push(L, args[i]);
            try
            {
                luaState.Call(n, LuaDLL.LUA_MULTRET);
            }
            catch
            {
                LuaDLL.lua_settop(L, top);
                throw;
            }
            object[] results = luaState.PopResults(top);
            return results.Length == 0 ? null : results;
        }

        public void BeginPCall() { args = new List<object>(); }
        public void Push(object o) { args.Add(o); }
        public void PushArgs(object[] list) { args.AddRange(list); }
        public void PCall() { Call(args.ToArray()); }
        public void EndPCall() { args = null; }
    }

    public class LuaTable : LuaBaseRef
    {
        public LuaTable(int reference, LuaState state) : base(reference, state) { }

        /// <summary>t[key] as Lua reads it, metatables included.</summary>
        public object this[string key]
        {
            get
            {
                IntPtr L = luaState.L;
                int top = LuaDLL.lua_gettop(L);
                luaState.PushGet();
                PushRef(L);
                LuaDLL.lua_pushstring(L, key);
                luaState.Call(2, 1);
                return luaState.PopResults(top)[0];
            }
        }

        public LuaFunction GetLuaFunction(string name)
        {
            object f = this[name];
            return f as LuaFunction;
        }
    }

    /// <summary>The target of a delegate that DelegateFactory makes from a Lua function.</summary>
    public class LuaDelegate
    {
        public LuaFunction func;
        public LuaTable self;

        public LuaDelegate(LuaFunction func, LuaTable self)
        {
            this.func = func;
            this.self = self;
        }

        // Made from the same Lua function and self: equal, so that a listener can be removed by it.
        public override bool Equals(object o) { return o is LuaDelegate d && d.func == func && d.self == self; }
        public override int GetHashCode() { return func == null ? 0 : func.GetHashCode(); }
    }

    public enum EventOp { None, Add, Sub }

    /// <summary>What Lua's `obj.event + f` / `- f` hands to an event's setter.</summary>
    public class EventObject
    {
        public EventOp op = EventOp.None;
        public LuaFunction func;

        public EventObject(string name) { }
    }

    public static class LuaMisc
    {
        /// <summary>The delegate an event currently holds, read from its backing field.</summary>
        public static Delegate GetEventHandler(object obj, Type t, string eventName)
        {
            FieldInfo field = t.GetField(eventName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
            return (Delegate)field.GetValue(obj);
        }
    }
}

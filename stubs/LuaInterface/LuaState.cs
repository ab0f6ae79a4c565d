// Replacement for tolua's LuaState on a real Lua 5.4 state (NuGet KeraLua's native lua54): registration of the wraps
// (modules, classes with their bases, enums, static libs), chunk loading, calls and the file loader for require.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        // Each registered C# function is wrapped in a Lua closure that raises the error a C# function returns
        // (LuaDLL.toluaL_exception); a class table is the metatable of its objects' userdata and walks to its base.
        const string Boot = @"
local E = {}
local rawget, rawset, rawequal, type, getmetatable, error = rawget, rawset, rawequal, type, getmetatable, error
local function chk(a, ...)
  if rawequal(a, E) then local msg, lvl = ...; error(msg, lvl) end
  return a, ...
end
local function wrap(f) return function(...) return chk(f(...)) end end
local function index(t, k)
  local c = type(t) == 'userdata' and getmetatable(t) or t
  repeat
    local v = rawget(c, k)
    if v ~= nil then return v end
    local g = rawget(c, '.get')
    local f = g and g[k]
    if f then return f(t) end
    f = type(k) == 'number' and rawget(c, '.geti')
    if f then return f(t, k) end
    c = rawget(c, '.base')
  until c == nil
end
local function newindex(t, k, v)
  local c = type(t) == 'userdata' and getmetatable(t) or t
  repeat
    local s = rawget(c, '.set')
    local f = s and s[k]
    if f then return f(t, v) end
    c = rawget(c, '.base')
  until c == nil
  if type(t) ~= 'userdata' then return rawset(t, k, v) end
  error(string.format('field or property %s does not exist', tostring(k)), 2)
end
local function getpath(p)
  local v = _G
  for k in string.gmatch(p, '[^%.]+') do
    if v == nil then return nil end
    v = v[k]
  end
  return v
end
local function setpath(p, val)
  local pre, last = string.match(p, '^(.*)%.([^%.]+)$')
  if pre then getpath(pre)[last] = val else _G[p] = val end
end
local function get(t, k) return t[k] end
return E, wrap, index, newindex, getpath, setpath, get, setmetatable({}, { __mode = 'v' })
";
        static readonly Dictionary<long, LuaState> states = new Dictionary<long, LuaState>();
        static long nextId;
        internal static LuaState mainState;

        public IntPtr L;
        internal readonly ObjectTranslator translator;
        readonly long id;
        readonly List<Delegate> keep = new List<Delegate>();
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly List<LuaBaseRef> delayDispose = new List<LuaBaseRef>();
        int errRef, wrapRef, indexRef, newindexRef, getpathRef, setpathRef, getRef, uboxRef, staticMetaRef, gcRef, tostringRef;
        bool closing;

        public LuaState()
        {
            L = LuaDLL.luaL_newstate();
            LuaDLL.luaL_openlibs(L);
            id = ++nextId;
            // The id sits in the state's extra space, which Lua copies into every coroutine thread.
            Marshal.WriteIntPtr(L - IntPtr.Size, (IntPtr)id);
            states[id] = this;
            mainState = this;
            translator = new ObjectTranslator(this);

            Load(Encoding.UTF8.GetBytes(Boot), "=LuaInterface");
            Call(0, 8);
            uboxRef = Ref(); getRef = Ref(); setpathRef = Ref(); getpathRef = Ref();
            newindexRef = Ref(); indexRef = Ref(); wrapRef = Ref(); errRef = Ref();

            LuaDLL.lua_newtable(L);
            PushRef(indexRef); LuaDLL.lua_setfield(L, -2, "__index");
            PushRef(newindexRef); LuaDLL.lua_setfield(L, -2, "__newindex");
            staticMetaRef = Ref();
            PushFunction(ReleaseUData);
            gcRef = Ref();
            PushFunction(ToLua.op_ToString);
            tostringRef = Ref();

            PushClass(typeof(Array));
            RegVar("Length", ArrayLength, null);
            RegFunction(".geti", ArrayItem);
            LuaDLL.lua_pop(L, 1);
            PushClass(typeof(EventObject));
            RegFunction("__add", EventAdd);
            RegFunction("__sub", EventSub);
            LuaDLL.lua_pop(L, 1);
        }

        public static LuaState Get(IntPtr ptr)
        {
            states.TryGetValue((long)Marshal.ReadIntPtr(ptr - IntPtr.Size), out LuaState s);
            return s;
        }

        /// <summary>Installs the loader that makes require find scripts through LuaFileUtils' search paths.</summary>
        public void Start()
        {
            LuaDLL.lua_getglobal(L, "table");
            LuaDLL.lua_getfield(L, -1, "insert");
            LuaDLL.lua_getglobal(L, "package");
            LuaDLL.lua_getfield(L, -1, "searchers");
            LuaDLL.lua_rotate(L, -2, 1);
            LuaDLL.lua_pop(L, 1);
            LuaDLL.lua_pushinteger(L, 2);
            PushFunction(Loader);
            Call(3, 0);
            LuaDLL.lua_pop(L, 1);
        }

        public void Dispose()
        {
            if (L == IntPtr.Zero) return;
            closing = true;
            LuaDLL.lua_close(L);
            states.Remove(id);
            if (mainState == this) mainState = null;
            L = IntPtr.Zero;
        }

        #region registration
        public void BeginModule(string name)
        {
            if (name == null)
            {
                LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, 2);
                return;
            }
            LuaDLL.lua_pushstring(L, name);
            if (LuaDLL.lua_rawget(L, -2) != (int)LuaTypes.LUA_TTABLE)
            {
                LuaDLL.lua_pop(L, 1);
                LuaDLL.lua_newtable(L);
                LuaDLL.lua_pushvalue(L, -1);
                RawSet(-3, name);
            }
        }

        public void EndModule() { LuaDLL.lua_pop(L, 1); }

        public int BeginClass(Type t, Type baseType, string name = null)
        {
            int r = PushClass(t);
            if (baseType != null)
            {
                PushClass(baseType);
                RawSet(-2, ".base");
            }
            name = name ?? t.Name;
            // A module of the same name registered before the class (its nested types) joins the class table.
            LuaDLL.lua_pushstring(L, name);
            if (LuaDLL.lua_rawget(L, -3) == (int)LuaTypes.LUA_TTABLE && LuaDLL.lua_rawequal(L, -1, -2) == 0)
            {
                LuaDLL.lua_pushnil(L);
                while (LuaDLL.lua_next(L, -2) != 0)
                {
                    LuaDLL.lua_pushvalue(L, -2);
                    LuaDLL.lua_rotate(L, -2, 1);
                    LuaDLL.lua_rawset(L, -5);
                }
            }
            LuaDLL.lua_pop(L, 1);
            LuaDLL.lua_pushvalue(L, -1);
            RawSet(-3, name);
            return r;
        }

        public void EndClass() { LuaDLL.lua_pop(L, 1); }
        public int BeginEnum(Type t) { return BeginClass(t, null); }
        public void EndEnum() { EndClass(); }

        public void BeginStaticLibs(string name)
        {
            BeginModule(name);
            PushRef(staticMetaRef);
            LuaDLL.lua_setmetatable(L, -2);
        }

        public void EndStaticLibs() { EndModule(); }

        public void BeginPreLoad()
        {
            LuaDLL.lua_getglobal(L, "package");
            LuaDLL.lua_getfield(L, -1, "preload");
            LuaDLL.lua_rotate(L, -2, 1);
            LuaDLL.lua_pop(L, 1);
        }

        public void EndPreLoad() { LuaDLL.lua_pop(L, 1); }

        public void RegFunction(string name, LuaCSFunction func)
        {
            PushFunction(func);
            RawSet(-2, name);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            RegField(".get", name, get);
            if (set != null) RegField(".set", name, set);
        }

        public void RegConstant(string name, double d)
        {
            LuaDLL.lua_pushnumber(L, d);
            RawSet(-2, name);
        }

        // t[name] = the value on top, raw: no setter of a class or its bases runs while registering.
        void RawSet(int index, string name)
        {
            index = LuaDLL.lua_absindex(L, index);
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_rotate(L, -2, 1);
            LuaDLL.lua_rawset(L, index);
        }

        void RegField(string table, string name, LuaCSFunction func)
        {
            // Raw: the class's own table, not one its base class lends through __index.
            LuaDLL.lua_pushstring(L, table);
            if (LuaDLL.lua_rawget(L, -2) != (int)LuaTypes.LUA_TTABLE)
            {
                LuaDLL.lua_pop(L, 1);
                LuaDLL.lua_newtable(L);
                LuaDLL.lua_pushvalue(L, -1);
                RawSet(-3, table);
            }
            RegFunction(name, func);
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>Pushes the class table of t (the metatable of its objects), made on first use with its base chain.</summary>
        internal int PushClass(Type t)
        {
            if (classRefs.TryGetValue(t, out int r))
            {
                PushRef(r);
                return r;
            }
            LuaDLL.lua_newtable(L);
            PushRef(indexRef); LuaDLL.lua_setfield(L, -2, "__index");
            PushRef(newindexRef); LuaDLL.lua_setfield(L, -2, "__newindex");
            PushRef(gcRef); LuaDLL.lua_setfield(L, -2, "__gc");
            PushRef(tostringRef); LuaDLL.lua_setfield(L, -2, "__tostring");
            LuaDLL.lua_pushstring(L, t.FullName);
            LuaDLL.lua_setfield(L, -2, ".name");
            PushRef(staticMetaRef);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_pushvalue(L, -1);
            r = Ref();
            classRefs[t] = r;
            if (t.BaseType != null)
            {
                PushClass(t.BaseType);
                RawSet(-2, ".base");
            }
            return r;
        }
        #endregion

        #region running chunks
        public void LuaSetTop(int top) { LuaDLL.lua_settop(L, top); }
        public void LuaGetField(int index, string key) { LuaDLL.lua_getfield(L, index, key); }
        public void LuaSetField(int index, string key) { LuaDLL.lua_setfield(L, index, key); }
        public void LuaGC(LuaGCOptions what, int data = 0) { LuaDLL.lua_gc(L, what, data); }

        public void OpenLibs(LuaCSFunction open)
        {
            keep.Add(open);
            LuaDLL.lua_pushcclosure(L, Marshal.GetFunctionPointerForDelegate(open), 0);
            Call(0, 1);
        }

        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            return Run(Encoding.UTF8.GetBytes(chunk), "=" + chunkName);
        }

        public object[] LuaDoString(string chunk) { return DoString(chunk); }

        public object[] LuaLoadBuffer(byte[] buffer, string chunkName) { return Run(buffer, "@" + chunkName); }

        public object[] DoFile(string fileName)
        {
            byte[] buffer = LuaFileUtils.Instance.ReadFile(fileName);
            if (buffer == null)
                throw new LuaException(string.Format("cannot open {0}: No such file or directory{1}", fileName, LuaFileUtils.Instance.FindFileError(fileName)));
            return LuaLoadBuffer(buffer, fileName);
        }

        object[] Run(byte[] buffer, string chunkName)
        {
            int top = LuaDLL.lua_gettop(L);
            Load(buffer, chunkName);
            Call(0, LuaDLL.LUA_MULTRET);
            return PopResults(top);
        }

        public void AddSearchPath(string fullPath)
        {
            LuaFileUtils.Instance.AddSearchPath(fullPath.Replace('\\', '/').TrimEnd('/') + "/?.lua");
        }

        /// <summary>
        /// The beLogMiss argument is not read in this stub: a name that does not lead to a function
        /// gives null without any log, unlike tolua, which logs the miss when beLogMiss is true.
        /// </summary>
        public LuaFunction GetFunction(string name, bool beLogMiss = true)
        {
            PushPath(name);
            if (LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TFUNCTION) return new LuaFunction(Ref(), this);
            LuaDLL.lua_pop(L, 1);
            return null;
        }

        public object this[string name]
        {
            get
            {
                int top = LuaDLL.lua_gettop(L);
                PushPath(name);
                return PopResults(top)[0];
            }
            set
            {
                PushRef(setpathRef);
                LuaDLL.lua_pushstring(L, name);
                ToLua.Push(L, value);
                Call(2, 0);
            }
        }

        void PushPath(string name)
        {
            PushRef(getpathRef);
            LuaDLL.lua_pushstring(L, name);
            Call(1, 1);
        }

        public void DelayDispose(LuaBaseRef br)
        {
            if (br != null) delayDispose.Add(br);
        }

        /// <summary>Frees what DelayDestroy and DelayDispose queued (run each frame by LuaLooper).</summary>
        public void Collect()
        {
            translator.Collect();
            foreach (var br in delayDispose) br.Dispose();
            delayDispose.Clear();
        }
        #endregion

        #region helpers
        internal void Load(byte[] buffer, string chunkName)
        {
            if (LuaDLL.luaL_loadbuffer(L, buffer, buffer.Length, chunkName) != 0)
                throw new LuaException(PopError());
        }

        /// <summary>Calls the function below nargs arguments; a Lua error becomes a LuaException with Lua's message.</summary>
        internal void Call(int nargs, int nresults)
        {
            if (LuaDLL.lua_pcall(L, nargs, nresults, 0) != 0)
                throw new LuaException(PopError()) { raisedInLua = true };
        }

        internal string PopError()
        {
            object err = ToLua.ToVarObject(L, -1);
            LuaDLL.lua_pop(L, 1);
            return err as string ?? string.Format("(error object is a {0} value)", err == null ? "nil" : err.GetType().Name);
        }

        internal object[] PopResults(int oldTop)
        {
            int n = LuaDLL.lua_gettop(L) - oldTop;
            object[] results = new object[n];
            for (int i = 0; i < n; i++) results[i] = ToLua.ToVarObject(L, oldTop + 1 + i);
            LuaDLL.lua_settop(L, oldTop);
            return results;
        }

        internal int Ref() { return LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX); }
        internal void PushRef(int r) { LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, r); }
        internal void PushGet() { PushRef(getRef); }
        internal void PushErrorMarker(IntPtr l) { LuaDLL.lua_rawgeti(l, LuaIndexes.LUA_REGISTRYINDEX, errRef); }

        /// <summary>Pushes func wrapped so that the error it returns is raised in Lua.</summary>
        internal void PushFunction(LuaCSFunction func)
        {
            keep.Add(func);
            PushRef(wrapRef);
            LuaDLL.lua_pushcclosure(L, Marshal.GetFunctionPointerForDelegate(func), 0);
            Call(1, 1);
        }

        /// <summary>Pushes the userdata of object id, made once and kept while Lua holds it (weak table ubox).
        /// It is built on the main thread and moved to l, which may be a coroutine.</summary>
        internal void PushUserData(IntPtr l, int id, Type t)
        {
            LuaDLL.lua_checkstack(L, 40);
            PushRef(uboxRef);
            if (LuaDLL.lua_rawgeti(L, -1, id) != (int)LuaTypes.LUA_TUSERDATA)
            {
                LuaDLL.lua_pop(L, 1);
                IntPtr p = LuaDLL.lua_newuserdatauv(L, (UIntPtr)4, 0);
                Marshal.WriteInt32(p, id);
                PushClass(t);
                LuaDLL.lua_setmetatable(L, -2);
                LuaDLL.lua_pushvalue(L, -1);
                LuaDLL.lua_rawseti(L, -3, id);
            }
            LuaDLL.lua_rotate(L, -2, 1);
            LuaDLL.lua_pop(L, 1);
            if (l != L) LuaDLL.lua_xmove(L, l, 1);
        }

        /// <summary>Marks the userdata of id dead, so Lua no longer reaches the released object.</summary>
        internal void KillUserData(int id)
        {
            PushRef(uboxRef);
            if (LuaDLL.lua_rawgeti(L, -1, id) == (int)LuaTypes.LUA_TUSERDATA)
            {
                Marshal.WriteInt32(LuaDLL.lua_touserdata(L, -1), -1);
                LuaDLL.lua_pushnil(L);
                LuaDLL.lua_rawseti(L, -3, id);
            }
            LuaDLL.lua_pop(L, 2);
        }

        bool HasUserData(int id)
        {
            PushRef(uboxRef);
            bool has = LuaDLL.lua_rawgeti(L, -1, id) != (int)LuaTypes.LUA_TNIL;
            LuaDLL.lua_pop(L, 2);
            return has;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int ReleaseUData(IntPtr l)
        {
            int udata = ToLua.GetUData(l, 1);
            LuaState state = Get(l);
            // A new userdata made for the same object after this one became garbage keeps the object.
            if (udata >= 0 && !state.closing && !state.HasUserData(udata)) state.translator.RemoveObject(udata);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int ArrayLength(IntPtr l)
        {
            try
            {
                ToLua.Push(l, ((Array)ToLua.CheckObject(l, 1, typeof(Array))).Length);
                return 1;
            }
            catch (Exception e) { return LuaDLL.toluaL_exception(l, e); }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int ArrayItem(IntPtr l)
        {
            try
            {
                Array a = (Array)ToLua.CheckObject(l, 1, typeof(Array));
                ToLua.Push(l, a.GetValue((int)LuaDLL.luaL_checknumber(l, 2)));
                return 1;
            }
            catch (Exception e) { return LuaDLL.toluaL_exception(l, e); }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int EventAdd(IntPtr l) { return EventOperand(l, EventOp.Add); }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int EventSub(IntPtr l) { return EventOperand(l, EventOp.Sub); }

        // `obj.event = obj.event + f` hands the setter an EventObject carrying the operation and the function.
        static int EventOperand(IntPtr l, EventOp op)
        {
            try
            {
                EventObject ev = (EventObject)ToLua.CheckObject(l, 1, typeof(EventObject));
                ev.op = op;
                ev.func = ToLua.CheckLuaFunction(l, 2);
                LuaDLL.lua_pushvalue(l, 1);
                return 1;
            }
            catch (Exception e) { return LuaDLL.toluaL_exception(l, e); }
        }

        // package.searchers entry: 'a.b' is looked up as 'a/b' in LuaFileUtils' search paths.
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Loader(IntPtr l)
        {
            try
            {
                string name = ToLua.CheckString(l, 1).Replace('.', '/');
                byte[] buffer = LuaFileUtils.Instance.ReadFile(name);
                if (buffer == null)
                {
                    LuaDLL.lua_pushstring(l, LuaFileUtils.Instance.FindFileError(name).TrimStart('\n', '\t'));
                    return 1;
                }
                if (LuaDLL.luaL_loadbuffer(l, buffer, buffer.Length, "@" + name) != 0)
                    return LuaDLL.luaL_throw(l, LuaDLL.lua_tostring(l, -1));
                return 1;
            }
            catch (Exception e) { return LuaDLL.toluaL_exception(l, e); }
        }
        #endregion
    }
}

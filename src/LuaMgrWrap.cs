/*
 * Exposes the LuaMgr class to Lua scripts through ToLua. Register declares LuaMgr with
 * Singleton<LuaMgr> as its base and binds each Lua-visible name to a static callback. Each
 * callback reads the LuaMgr instance from stack slot 1 and its arguments from the slots after it,
 * calls the matching LuaMgr member, pushes any result and returns how many values it pushed. Every
 * callback catches exceptions and passes them to toluaL_exception, so a C# failure surfaces as a
 * Lua error rather than escaping into native code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class LuaMgrWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call between BeginClass and EndClass attaches to the LuaMgr
	/// class table, so new bindings must be added before EndClass.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaMgr), typeof(Singleton<LuaMgr>), null);
		L.RegFunction("Restart", Restart);
		L.RegFunction("LaterStart", LaterStart);
		L.RegFunction("LoadLuaAssetBundle", LoadLuaAssetBundle);
		L.RegFunction("FindFile", FindFile);
		L.RegFunction("ReadFile", ReadFile);
		L.RegFunction("CallFunction", CallFunction);
		L.RegFunction("AddLuaSearchPath", AddLuaSearchPath);
		L.RegFunction("AddFileSearchPath", AddFileSearchPath);
		L.RegFunction("GetComponentLua", GetComponentLua);
		L.RegFunction("LuaGC", LuaGC);
		L.RegFunction("Close", Close);
		L.RegFunction("DoFile", DoFile);
		L.RegFunction("OpenZbsDebugger", OpenZbsDebugger);
		// Lua code constructs an instance with LuaMgr.New(), which maps to _CreateLuaMgr rather
		// than to a method of the same name.
		L.RegFunction("New", _CreateLuaMgr);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter with a setter, so Lua reads and writes these fields as plain
		// properties on the instance.
		L.RegVar("lua", get_lua, set_lua);
		L.RegVar("luaAssets", get_luaAssets, set_luaAssets);
		L.RegVar("LoadLuaError", get_LoadLuaError, set_LoadLuaError);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLuaMgr(IntPtr L)
	{
		try
		{
			// Only the zero-argument form is accepted. For example, LuaMgr.New() pushes a new
			// instance and returns 1, while LuaMgr.New(x) leaves a stack top of 1 and raises the
			// ctor error.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				LuaMgr o = new LuaMgr();
				ToLua.PushObject(L, o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaMgr.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Restart(IntPtr L)
	{
		try
		{
			// A count of 1 means only the instance, which Lua supplies through colon syntax as in
			// mgr:Restart(). The method returns 0 because it leaves no results on the stack.
			ToLua.CheckArgsCount(L, 1);
			LuaMgr luaMgr = (LuaMgr)ToLua.CheckObject(L, 1, typeof(LuaMgr));
			luaMgr.Restart();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LaterStart(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaMgr luaMgr = (LuaMgr)ToLua.CheckObject(L, 1, typeof(LuaMgr));
			// CheckUnityObject is used here instead of CheckObject because the argument is a
			// UnityEngine GameObject.
			GameObject who = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
			luaMgr.LaterStart(who);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadLuaAssetBundle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaMgr luaMgr = (LuaMgr)ToLua.CheckObject(L, 1, typeof(LuaMgr));
			// The wrapper only hands the IEnumerator back to Lua; driving it is left to the
			// caller.
			global::System.Collections.IEnumerator o = luaMgr.LoadLuaAssetBundle();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FindFile(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaMgr luaMgr = (LuaMgr)ToLua.CheckObject(L, 1, typeof(LuaMgr));
			string fileName = ToLua.CheckString(L, 2);
			byte[] array = luaMgr.FindFile(fileName);
			// The bytes are pushed with an explicit length, so they reach Lua as a string of
			// exactly array.Length bytes, including any zero bytes.
			LuaDLL.tolua_pushlstring(L, array, array.Length);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReadFile(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaMgr luaMgr = (LuaMgr)ToLua.CheckObject(L, 1, typeof(LuaMgr));
			string path = ToLua.CheckString(L, 2);
			byte[] array = luaMgr.ReadFile(path);
			LuaDLL.tolua_pushlstring(L, array, array.Length);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CallFunction(IntPtr L)
	{
		try
		{
			// The stack top is the total argument count including self, and it decides how many
			// trailing values go into the params array.
			int num = LuaDLL.lua_gettop(L);
			// The overload that takes an explicit LuaState is tried first. For
			// mgr:CallFunction(state, "f", 1, 2) the top is 5, so 5 - 3 = 2 params are read
			// starting at slot 4.
			if (TypeChecker.CheckTypes(L, 1, typeof(LuaMgr), typeof(LuaState), typeof(string)) && TypeChecker.CheckParamsType(L, typeof(object), 4, num - 3))
			{
				LuaMgr luaMgr = (LuaMgr)ToLua.ToObject(L, 1);
				LuaState l = (LuaState)ToLua.ToObject(L, 2);
				string fnName = ToLua.ToString(L, 3);
				object[] args = ToLua.ToParamsObject(L, 4, num - 3);
				object[] o = luaMgr.CallFunction(l, fnName, args);
				// The whole object[] result is pushed as a single value, which is why the method
				// returns 1 and not the element count.
				ToLua.Push(L, o);
				return 1;
			}
			// For mgr:CallFunction("f", 1, 2) the first check fails because slot 2 is not a
			// LuaState. The top is 4, so 4 - 2 = 2 params are read starting at slot 3.
			if (TypeChecker.CheckTypes(L, 1, typeof(LuaMgr), typeof(string)) && TypeChecker.CheckParamsType(L, typeof(object), 3, num - 2))
			{
				LuaMgr luaMgr2 = (LuaMgr)ToLua.ToObject(L, 1);
				string fnName2 = ToLua.ToString(L, 2);
				object[] args2 = ToLua.ToParamsObject(L, 3, num - 2);
				object[] o2 = luaMgr2.CallFunction(fnName2, args2);
				ToLua.Push(L, o2);
				return 1;
			}
			// This is reached when neither argument shape matches, for example when the function
			// name is not a string.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaMgr.CallFunction");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddLuaSearchPath(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaMgr luaMgr = (LuaMgr)ToLua.CheckObject(L, 1, typeof(LuaMgr));
			string text = ToLua.CheckString(L, 2);
			luaMgr.AddLuaSearchPath(text);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddFileSearchPath(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaMgr luaMgr = (LuaMgr)ToLua.CheckObject(L, 1, typeof(LuaMgr));
			string path = ToLua.CheckString(L, 2);
			luaMgr.AddFileSearchPath(path);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetComponentLua(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaMgr luaMgr = (LuaMgr)ToLua.CheckObject(L, 1, typeof(LuaMgr));
			string path = ToLua.CheckString(L, 2);
			LuaTable o = luaMgr.GetComponentLua(path);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LuaGC(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaMgr luaMgr = (LuaMgr)ToLua.CheckObject(L, 1, typeof(LuaMgr));
			luaMgr.LuaGC();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Close(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaMgr luaMgr = (LuaMgr)ToLua.CheckObject(L, 1, typeof(LuaMgr));
			luaMgr.Close();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DoFile(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaMgr luaMgr = (LuaMgr)ToLua.CheckObject(L, 1, typeof(LuaMgr));
			string fileName = ToLua.CheckString(L, 2);
			object[] o = luaMgr.DoFile(fileName);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OpenZbsDebugger(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaMgr luaMgr = (LuaMgr)ToLua.CheckObject(L, 1, typeof(LuaMgr));
			string ip = ToLua.CheckString(L, 2);
			luaMgr.OpenZbsDebugger(ip);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lua(IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil self apart from other
		// failures. If ToObject yields null, the cast succeeds but the field access throws, and
		// the error message becomes "attempt to index lua on a nil value". Otherwise the original
		// exception message is kept.
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			LuaMgr luaMgr = (LuaMgr)o;
			LuaState o2 = luaMgr.lua;
			ToLua.PushObject(L, o2);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index lua on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_luaAssets(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			LuaMgr luaMgr = (LuaMgr)o;
			Dictionary<string, TextAsset> o2 = luaMgr.luaAssets;
			ToLua.PushObject(L, o2);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index luaAssets on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LoadLuaError(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			LuaMgr luaMgr = (LuaMgr)o;
			Action<string, string> o2 = luaMgr.LoadLuaError;
			// The cast to Delegate selects ToLua's delegate Push overload for the Action<string,
			// string> value.
			ToLua.Push(L, (Delegate)o2);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index LoadLuaError on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lua(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			LuaMgr luaMgr = (LuaMgr)o;
			// Unlike the getters, the setters validate the new value with CheckObject, so a value
			// of the wrong type raises a Lua error before the field is changed.
			LuaState l = (LuaState)ToLua.CheckObject(L, 2, typeof(LuaState));
			luaMgr.lua = l;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index lua on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_luaAssets(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			LuaMgr luaMgr = (LuaMgr)o;
			Dictionary<string, TextAsset> value = (Dictionary<string, TextAsset>)ToLua.CheckObject(L, 2, typeof(Dictionary<string, TextAsset>));
			luaMgr.luaAssets = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index luaAssets on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LoadLuaError(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			LuaMgr luaMgr = (LuaMgr)o;
			Action<string, string> loadLuaError;
			// When the new value is a Lua function, DelegateFactory wraps it in an Action<string,
			// string> so C# code can invoke it. Any other value must already be a delegate of that
			// type.
			if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				loadLuaError = (DelegateFactory.CreateDelegate(typeof(Action<string, string>), func) as Action<string, string>);
			}
			else
			{
				loadLuaError = (Action<string, string>)ToLua.CheckObject(L, 2, typeof(Action<string, string>));
			}
			// The field is assigned only after both branches have produced the delegate, so a
			// failed conversion leaves the previous handler in place.
			luaMgr.LoadLuaError = loadLuaError;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index LoadLuaError on a nil value");
		}
	}
}

/// <summary>
/// Makes the MapAnimation component usable from Lua, with one method, GetString, plus read and
/// write access to its animator, currState and id fields. Register maps each name to a static
/// callback. The method callback checks the exact argument count and the instance type. Field
/// accessors cast slot 1 directly and report a nil receiver with an "attempt to index" message.
/// Exceptions become Lua errors, and each callback returns how many values it pushed.
/// </summary>
public class MapAnimationWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(MapAnimation), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("GetString", (LuaInterface.LuaCSFunction)GetString);
		L.RegFunction("__eq", (LuaInterface.LuaCSFunction)op_Equality);
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
		L.RegVar("animator", (LuaInterface.LuaCSFunction)get_animator, (LuaInterface.LuaCSFunction)set_animator);
		L.RegVar("currState", (LuaInterface.LuaCSFunction)get_currState, (LuaInterface.LuaCSFunction)set_currState);
		L.RegVar("id", (LuaInterface.LuaCSFunction)get_id, (LuaInterface.LuaCSFunction)set_id);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetString(System.IntPtr L)
	{
		try
		{
			// Only the instance is allowed, and any extra argument raises a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MapAnimation obj = (MapAnimation)LuaInterface.ToLua.CheckObject(L, 1, typeof(MapAnimation));
			string o = obj.GetString();
			// The returned C# string is copied onto the Lua stack, and the return of 1 tells Lua
			// one result is waiting.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == applies here, so a destroyed MapAnimation equals nil in Lua
			// comparisons.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_animator(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MapAnimation obj = (MapAnimation)o;
			UnityEngine.Animator ret = obj.animator;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index animator on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_currState(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MapAnimation obj = (MapAnimation)o;
			// currState travels as a plain Lua string in both directions.
			string ret = obj.currState;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index currState on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_id(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MapAnimation obj = (MapAnimation)o;
			// The int is pushed as a Lua integer, so Lua reads back exactly the stored whole
			// number.
			int ret = obj.id;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_animator(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MapAnimation obj = (MapAnimation)o;
			// CheckUnityObject requires an Animator in slot 2 and raises a Lua error on a mismatch
			// before the field changes.
			UnityEngine.Animator arg0 = (UnityEngine.Animator)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Animator));
			obj.animator = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index animator on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_currState(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MapAnimation obj = (MapAnimation)o;
			// CheckString checks slot 2 before currState is overwritten, so a failed check leaves
			// the old state in place.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.currState = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index currState on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_id(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MapAnimation obj = (MapAnimation)o;
			// The Lua number is truncated toward zero, so setting id to 4.8 stores 4.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.id = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}
}

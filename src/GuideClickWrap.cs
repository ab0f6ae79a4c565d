/// <summary>
/// Exposes GuideClick to Lua: Lua can call Button_Click with a position and can read or replace the
/// action delegate. A value assigned to action may be either a Lua function, wrapped into
/// System.Action through DelegateFactory, or an existing delegate object. Errors from any bridge
/// are turned into Lua errors.
/// </summary>
public class GuideClickWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GuideClick), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Button_Click", new LuaInterface.LuaCSFunction(Button_Click));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("action", new LuaInterface.LuaCSFunction(get_action), new LuaInterface.LuaCSFunction(set_action));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Button_Click(System.IntPtr L)
	{
		try
		{
			// Two slots: the receiver and one position argument.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GuideClick obj = (GuideClick)LuaInterface.ToLua.CheckObject(L, 1, typeof(GuideClick));
			// Slot 2 is converted into a Vector2 by ToVector2.
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 2);
			obj.Button_Click(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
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
	static int get_action(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GuideClick obj = (GuideClick)o;
			System.Action ret = obj.action;
			// The currently stored delegate is pushed as it is.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index action on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_action(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GuideClick obj = (GuideClick)o;
			System.Action arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			// Any value other than a Lua function must already be a System.Action object, and
			// CheckObject raises if it is not.
			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// A Lua function is wrapped so that GuideClick can invoke it as an ordinary
				// System.Action.
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action;
			}
			// Assignment replaces the previous action; it does not add to it.
			obj.action = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index action on a nil value" : e.Message);
		}
	}
}

/*
 * Exposes UIEffectShow to Lua via ToLua. Register declares the class on a MonoBehaviour base and
 * binds four instance methods plus the equality and string metamethods. OnDown, OnPress and OnUp
 * take only the component in slot 1, while SetShowState also takes a boolean in slot 2. Each of
 * the four returns 0 because nothing is pushed back, and exceptions become Lua errors through
 * toluaL_exception.
 */
using System;
using LuaInterface;

public class UIEffectShowWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UIEffectShow), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("OnDown", OnDown);
		L.RegFunction("OnPress", OnPress);
		L.RegFunction("OnUp", OnUp);
		L.RegFunction("SetShowState", SetShowState);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDown(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument, the component itself, is allowed, so these must be called with
			// colon syntax such as obj:OnDown(); passing any extra argument is an error.
			ToLua.CheckArgsCount(L, 1);
			UIEffectShow uIEffectShow = (UIEffectShow)ToLua.CheckObject(L, 1, typeof(UIEffectShow));
			uIEffectShow.OnDown();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPress(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckObject makes sure slot 1 really is a UIEffectShow before OnPress is invoked on
			// it.
			UIEffectShow uIEffectShow = (UIEffectShow)ToLua.CheckObject(L, 1, typeof(UIEffectShow));
			uIEffectShow.OnPress();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnUp(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UIEffectShow uIEffectShow = (UIEffectShow)ToLua.CheckObject(L, 1, typeof(UIEffectShow));
			uIEffectShow.OnUp();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetShowState(IntPtr L)
	{
		int result;
		try
		{
			// Two arguments are required: the component, and the show flag that luaL_checkboolean
			// reads from slot 2.
			ToLua.CheckArgsCount(L, 2);
			UIEffectShow uIEffectShow = (UIEffectShow)ToLua.CheckObject(L, 1, typeof(UIEffectShow));
			bool show = LuaDLL.luaL_checkboolean(L, 2);
			uIEffectShow.SetShowState(show);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's == override makes a destroyed component equal to nil, so Lua equality
			// follows Unity's notion of object lifetime rather than plain reference identity.
			bool flag = x == y;
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}

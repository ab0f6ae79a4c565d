/*
 * Binds PlaySpineAnim to Lua with PlayerSpineAnimation, equality and string conversion.
 */
using System;
using LuaInterface;

public class PlaySpineAnimWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PlaySpineAnim), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("PlayerSpineAnimation", PlayerSpineAnimation);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayerSpineAnimation(IntPtr L)
	{
		try
		{
			// Self, the animation name and a number; all three must be present and are
			// type-checked before the call.
			ToLua.CheckArgsCount(L, 3);
			PlaySpineAnim obj = (PlaySpineAnim)ToLua.CheckObject(L, 1, typeof(PlaySpineAnim));
			string animation = ToLua.CheckString(L, 2);
			float time = (float)LuaDLL.luaL_checknumber(L, 3);
			// No values are returned to Lua.
			obj.PlayerSpineAnimation(animation, time);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// The casts throw for a value that is not a Unity object, and that becomes a Lua
			// error.
			UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's == makes a destroyed component equal to nil.
			bool equal = left == right;
			LuaDLL.lua_pushboolean(L, equal);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}

/*
 * Binds PlayEmotion to Lua with SetBase, SetEmotion, equality and string conversion. Each bound
 * call checks its argument count and types on the Lua stack, calls the component, returns no
 * values and turns exceptions into Lua errors.
 */
using System;
using LuaInterface;

public class PlayEmotionWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PlayEmotion), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SetBase", SetBase);
		L.RegFunction("SetEmotion", SetEmotion);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBase(IntPtr L)
	{
		try
		{
			// Self, texture and y, where y becomes the base's local y.
			ToLua.CheckArgsCount(L, 3);
			PlayEmotion obj = (PlayEmotion)ToLua.CheckObject(L, 1, typeof(PlayEmotion));
			// CheckUnityObject checks slot 2 against Texture2D; the whole texture becomes the
			// sprite.
			UnityEngine.Texture2D texture = (UnityEngine.Texture2D)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Texture2D));
			float y = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.SetBase(texture, y);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEmotion(IntPtr L)
	{
		try
		{
			// Self, texture, offset and y. The offset is added to the emotion's starting position.
			ToLua.CheckArgsCount(L, 4);
			PlayEmotion obj = (PlayEmotion)ToLua.CheckObject(L, 1, typeof(PlayEmotion));
			UnityEngine.Texture2D texture = (UnityEngine.Texture2D)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Texture2D));
			// ToVector2 converts slot 3 into a Unity Vector2.
			UnityEngine.Vector2 offset = ToLua.ToVector2(L, 3);
			float y = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.SetEmotion(texture, offset, y);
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

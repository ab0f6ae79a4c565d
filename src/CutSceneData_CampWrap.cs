/*
 * Binds the CutSceneData.Camp struct to Lua with a New constructor, a ToString method and
 * read-write camp and pos fields. Because Camp is a value type, Lua holds a boxed copy of it. The
 * getters unbox that copy to read a field. The setters change an unboxed copy and must write it
 * back with SetBack, or the change would be lost.
 */
using LuaInterface;
using System;

public class CutSceneData_CampWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(CutSceneData.Camp), null);
		L.RegFunction("ToString", new LuaCSFunction(CutSceneData_CampWrap.ToString));
		L.RegFunction("New", new LuaCSFunction(CutSceneData_CampWrap._CreateCutSceneData_Camp));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("camp", new LuaCSFunction(CutSceneData_CampWrap.get_camp), new LuaCSFunction(CutSceneData_CampWrap.set_camp));
		L.RegVar("pos", new LuaCSFunction(CutSceneData_CampWrap.get_pos), new LuaCSFunction(CutSceneData_CampWrap.set_pos));
		L.EndClass();
	}

	/// <summary>
	/// New takes no arguments and returns a default Camp whose fields hold their zero values, so
	/// Lua code sets camp and pos afterwards.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCutSceneData_Camp(IntPtr L)
	{
		ToLua.PushValue(L, default(CutSceneData.Camp));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		int result;
		try
		{
			// Expects exactly one argument, the Camp. CheckObject verifies its type before it is
			// unboxed.
			ToLua.CheckArgsCount(L, 1);
			CutSceneData.Camp camp = (CutSceneData.Camp)ToLua.CheckObject(L, 1, typeof(CutSceneData.Camp));
			string s = camp.ToString();
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_camp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// Unboxing a null obj throws, and the catch reports that with the nil-index message.
			CutSceneData.Camp camp = (CutSceneData.Camp)obj;
			CutSceneData.CutSceneCamp cutSceneCamp = camp.camp;
			ToLua.Push(L, cutSceneCamp);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index camp on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pos(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CutSceneData.Camp camp = (CutSceneData.Camp)obj;
			CutSceneData.CampPosition pos = camp.pos;
			ToLua.Push(L, pos);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index pos on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_camp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CutSceneData.Camp camp = (CutSceneData.Camp)obj;
			// The new value must be a CutSceneData.CutSceneCamp in slot 2; its type is checked
			// before the cast.
			CutSceneData.CutSceneCamp camp2 = (CutSceneData.CutSceneCamp)ToLua.CheckObject(L, 2, typeof(CutSceneData.CutSceneCamp));
			camp.camp = camp2;
			// Writes the modified copy back into slot 1. Without this step the assignment changes
			// only a local copy, and Lua still sees the old camp.
			ToLua.SetBack(L, 1, camp);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index camp on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pos(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CutSceneData.Camp camp = (CutSceneData.Camp)obj;
			// The position must arrive as a CampPosition value in slot 2; its type is checked
			// before the cast.
			CutSceneData.CampPosition pos = (CutSceneData.CampPosition)ToLua.CheckObject(L, 2, typeof(CutSceneData.CampPosition));
			camp.pos = pos;
			// Needed for the same reason as in set_camp: pos was set on an unboxed copy.
			ToLua.SetBack(L, 1, camp);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index pos on a nil value" : e.Message);
		}
		return result;
	}
}

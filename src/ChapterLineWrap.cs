/*
 * Exposes ChapterLine to Lua with two read-write fields, levelA and levelB, each holding a
 * ChapterLevel, plus Unity-object equality for ==. Register builds the class on a LuaState. After
 * that, Lua reads and writes of those fields run the static callbacks, which take the ChapterLine
 * from stack slot 1 and report failures as Lua errors.
 */
using System;
using UnityEngine;
using LuaInterface;

public class ChapterLineWrap
{
	/// <summary>
	/// Holds no state; only the static members are used.
	/// </summary>
	public ChapterLineWrap()
	{
	}

	/// <summary>
	/// Registers ChapterLine with MonoBehaviour as its base; this must run before Lua code indexes
	/// a ChapterLine.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ChapterLine), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("levelA", new LuaInterface.LuaCSFunction(get_levelA), new LuaInterface.LuaCSFunction(set_levelA));
		L.RegVar("levelB", new LuaInterface.LuaCSFunction(get_levelB), new LuaInterface.LuaCSFunction(set_levelB));
		L.EndClass();
	}

	/// <summary>
	/// Uses UnityEngine.Object equality, so a destroyed line compares equal to nil. Exactly two
	/// operands are required.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object a = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object b = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool c = a == b;
			LuaInterface.LuaDLL.lua_pushboolean(L, c);

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Pushes the linked ChapterLevel component itself, so a chain such as line.levelA.id then goes
	/// through the ChapterLevel bindings.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_levelA(System.IntPtr L)
	{
		// If slot 1 was nil, the reported message names the field instead of giving the
		// NullReferenceException text.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLine obj = (ChapterLine)o;
			ChapterLevel ret = obj.levelA;
			LuaInterface.ToLua.Push(L, ret);

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index levelA on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_levelB(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLine obj = (ChapterLine)o;
			ChapterLevel ret = obj.levelB;
			LuaInterface.ToLua.Push(L, ret);

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index levelB on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_levelA(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLine obj = (ChapterLine)o;
			// Slot 2 must be a ChapterLevel; anything else raises a Lua error before levelA is
			// touched.
			ChapterLevel arg0 = (ChapterLevel)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(ChapterLevel));
			obj.levelA = arg0;

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index levelA on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_levelB(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLine obj = (ChapterLine)o;
			// Same check as set_levelA, so levelB is assigned only a value that passed as a
			// ChapterLevel.
			ChapterLevel arg0 = (ChapterLevel)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(ChapterLevel));
			obj.levelB = arg0;

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index levelB on a nil value" : e.Message);
		}
	}
}

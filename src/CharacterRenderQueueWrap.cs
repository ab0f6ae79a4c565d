/*
 * Makes CharacterRenderQueue's ClearRender and AddRender callable from Lua, with EffectRenderQueue
 * as its declared base and Unity-object equality for ==. Each method checks its argument count and
 * uses CheckObject for the receiver. A wrong count or a receiver of another type therefore raises
 * a Lua error before the C# method runs.
 */
using System;
using UnityEngine;
using LuaInterface;

public class CharacterRenderQueueWrap
{
	public CharacterRenderQueueWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// EffectRenderQueue, not MonoBehaviour, is given as the base here.
		L.BeginClass(typeof(CharacterRenderQueue), typeof(EffectRenderQueue), null);
		L.RegFunction("ClearRender", new LuaInterface.LuaCSFunction(ClearRender));
		L.RegFunction("AddRender", new LuaInterface.LuaCSFunction(AddRender));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ClearRender(System.IntPtr L)
	{
		try
		{
			// Called as queue:ClearRender(), so the receiver is the only argument; it returns 0
			// because nothing is pushed.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			CharacterRenderQueue obj = (CharacterRenderQueue)LuaInterface.ToLua.CheckObject(L, 1, typeof(CharacterRenderQueue));
			obj.ClearRender();

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddRender(System.IntPtr L)
	{
		try
		{
			// Takes two arguments: the receiver from the colon call and the Transform to add. The
			// Transform is type-checked before AddRender runs.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			CharacterRenderQueue obj = (CharacterRenderQueue)LuaInterface.ToLua.CheckObject(L, 1, typeof(CharacterRenderQueue));
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.AddRender(arg0);

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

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
}

/*
 * Exposes the DOTweenModuleUnityVersion helpers to Lua as the static library
 * "DOTweenModuleUnityVersion": a Material gradient tween plus six wait helpers that take a tween.
 * DOGradientColor is overloaded, so its callback picks the C# overload from the argument count and
 * types. Every other callback checks a fixed argument count instead. The wait callbacks push their
 * CustomYieldInstruction through ToLua's IEnumerator push. Exceptions are caught and handed to
 * toluaL_exception, and Register binds all seven functions between BeginStaticLibs and
 * EndStaticLibs.
 */
using System;
using System.Collections;
using UnityEngine;
using LuaInterface;

public class DG_Tweening_DOTweenModuleUnityVersionWrap
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOGradientColor(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments on the stack, and that number selects a
			// branch below.
			int count = LuaDLL.lua_gettop(L);

			// Both the count and the types starting at position 1 must match. For example,
			// (material, gradient, 2.0) takes this branch and calls the three-argument overload.
			if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Material), typeof(UnityEngine.Gradient), typeof(System.Single)))
			{
				// CheckTypes has already verified the types, so the non-checking ToObject and
				// lua_tonumber reads are used in both branches.
				UnityEngine.Material target = (UnityEngine.Material)ToLua.ToObject(L, 1);
				UnityEngine.Gradient gradient = (UnityEngine.Gradient)ToLua.ToObject(L, 2);
				float num = (float)LuaDLL.lua_tonumber(L, 3);
				DG.Tweening.Sequence o = DG.Tweening.DOTweenModuleUnityVersion.DOGradientColor(target, gradient, num);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Material), typeof(UnityEngine.Gradient), typeof(System.String), typeof(System.Single)))
			{
				// This branch handles four arguments with a string at position 3, as in (material,
				// gradient, "_TintColor", 1.5), and forwards that string as property.
				UnityEngine.Material target = (UnityEngine.Material)ToLua.ToObject(L, 1);
				UnityEngine.Gradient gradient = (UnityEngine.Gradient)ToLua.ToObject(L, 2);
				string property = ToLua.ToString(L, 3);
				float num = (float)LuaDLL.lua_tonumber(L, 4);
				DG.Tweening.Sequence o = DG.Tweening.DOTweenModuleUnityVersion.DOGradientColor(target, gradient, property, num);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				// Any other count, or a matching count with the wrong types, raises a Lua error
				// naming the method instead of calling either overload.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: DG.Tweening.DOTweenModuleUnityVersion.DOGradientColor");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WaitForCompletion(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DG.Tweening.Tween t = (DG.Tweening.Tween)ToLua.CheckObject(L, 1, typeof(DG.Tweening.Tween));
			bool arg = LuaDLL.luaL_checkboolean(L, 2);
			UnityEngine.CustomYieldInstruction o = DG.Tweening.DOTweenModuleUnityVersion.WaitForCompletion(t, arg);
			// The static cast to IEnumerator, which CustomYieldInstruction implements, selects the
			// ToLua.Push overload for IEnumerator.
			ToLua.Push(L, (IEnumerator)o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WaitForRewind(IntPtr L)
	{
		try
		{
			// WaitForRewind, WaitForKill and WaitForStart follow the same two-argument pattern as
			// WaitForCompletion: a Tween, then a boolean.
			ToLua.CheckArgsCount(L, 2);
			DG.Tweening.Tween t = (DG.Tweening.Tween)ToLua.CheckObject(L, 1, typeof(DG.Tweening.Tween));
			bool arg = LuaDLL.luaL_checkboolean(L, 2);
			UnityEngine.CustomYieldInstruction o = DG.Tweening.DOTweenModuleUnityVersion.WaitForRewind(t, arg);
			ToLua.Push(L, (IEnumerator)o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WaitForKill(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DG.Tweening.Tween t = (DG.Tweening.Tween)ToLua.CheckObject(L, 1, typeof(DG.Tweening.Tween));
			bool arg = LuaDLL.luaL_checkboolean(L, 2);
			UnityEngine.CustomYieldInstruction o = DG.Tweening.DOTweenModuleUnityVersion.WaitForKill(t, arg);
			ToLua.Push(L, (IEnumerator)o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WaitForElapsedLoops(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			DG.Tweening.Tween t = (DG.Tweening.Tween)ToLua.CheckObject(L, 1, typeof(DG.Tweening.Tween));
			// The int cast truncates toward zero, so 3.7 from Lua is passed as 3 elapsed loops.
			int elapsedLoops = (int)LuaDLL.luaL_checknumber(L, 2);
			bool arg = LuaDLL.luaL_checkboolean(L, 3);
			UnityEngine.CustomYieldInstruction o = DG.Tweening.DOTweenModuleUnityVersion.WaitForElapsedLoops(t, elapsedLoops, arg);
			ToLua.Push(L, (IEnumerator)o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WaitForPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			DG.Tweening.Tween t = (DG.Tweening.Tween)ToLua.CheckObject(L, 1, typeof(DG.Tweening.Tween));
			// Unlike the loop count, the position stays fractional, so 0.5 reaches WaitForPosition
			// as 0.5 after the double-to-float narrowing.
			float position = (float)LuaDLL.luaL_checknumber(L, 2);
			bool arg = LuaDLL.luaL_checkboolean(L, 3);
			UnityEngine.CustomYieldInstruction o = DG.Tweening.DOTweenModuleUnityVersion.WaitForPosition(t, position, arg);
			ToLua.Push(L, (IEnumerator)o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WaitForStart(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DG.Tweening.Tween t = (DG.Tweening.Tween)ToLua.CheckObject(L, 1, typeof(DG.Tweening.Tween));
			bool arg = LuaDLL.luaL_checkboolean(L, 2);
			UnityEngine.CustomYieldInstruction o = DG.Tweening.DOTweenModuleUnityVersion.WaitForStart(t, arg);
			ToLua.Push(L, (IEnumerator)o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// The single Lua-side DOGradientColor name covers both C# overloads through the dispatch in
	/// its callback.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("DOTweenModuleUnityVersion");
		L.RegFunction("DOGradientColor", DOGradientColor);
		L.RegFunction("WaitForCompletion", WaitForCompletion);
		L.RegFunction("WaitForRewind", WaitForRewind);
		L.RegFunction("WaitForKill", WaitForKill);
		L.RegFunction("WaitForElapsedLoops", WaitForElapsedLoops);
		L.RegFunction("WaitForPosition", WaitForPosition);
		L.RegFunction("WaitForStart", WaitForStart);
		L.EndStaticLibs();
	}
}

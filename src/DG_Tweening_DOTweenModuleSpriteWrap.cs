/*
 * Exposes the SpriteRenderer tweens of DOTweenModuleSprite to Lua under the static library
 * "DOTweenModuleSprite". Every callback takes exactly three Lua arguments, with the SpriteRenderer
 * at position 1. It calls the matching DOTweenModuleSprite method and pushes the tween as the
 * single result, while exceptions become Lua errors through toluaL_exception.
 */
using System;
using LuaInterface;

public class DG_Tweening_DOTweenModuleSpriteWrap
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOColor(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UnityEngine.SpriteRenderer target = (UnityEngine.SpriteRenderer)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.SpriteRenderer));
			// Position 2 is converted with ToColor, the same conversion DOBlendableColor uses for
			// its target value.
			UnityEngine.Color toColor = ToLua.ToColor(L, 2);
			float num = (float)LuaDLL.luaL_checknumber(L, 3);
			DG.Tweening.Tweener o = DG.Tweening.DOTweenModuleSprite.DOColor(target, toColor, num);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOFade(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UnityEngine.SpriteRenderer target = (UnityEngine.SpriteRenderer)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.SpriteRenderer));
			// In DOFade both remaining arguments are numbers, so position 2 takes a number rather
			// than a Color.
			float num = (float)LuaDLL.luaL_checknumber(L, 2);
			float num2 = (float)LuaDLL.luaL_checknumber(L, 3);
			DG.Tweening.Tweener o = DG.Tweening.DOTweenModuleSprite.DOFade(target, num, num2);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOGradientColor(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UnityEngine.SpriteRenderer target = (UnityEngine.SpriteRenderer)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.SpriteRenderer));
			// A Gradient is a managed object, so it is fetched with CheckObject and cast, unlike
			// the Color read by ToColor.
			UnityEngine.Gradient gradient = (UnityEngine.Gradient)ToLua.CheckObject(L, 2, typeof(UnityEngine.Gradient));
			float num = (float)LuaDLL.luaL_checknumber(L, 3);
			// DOGradientColor returns a Sequence, while the other three callbacks return a
			// Tweener.
			DG.Tweening.Sequence o = DG.Tweening.DOTweenModuleSprite.DOGradientColor(target, gradient, num);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOBlendableColor(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UnityEngine.SpriteRenderer target = (UnityEngine.SpriteRenderer)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.SpriteRenderer));
			UnityEngine.Color toValue = ToLua.ToColor(L, 2);
			float num = (float)LuaDLL.luaL_checknumber(L, 3);
			DG.Tweening.Tweener o = DG.Tweening.DOTweenModuleSprite.DOBlendableColor(target, toValue, num);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Registers four functions whose Lua names match the C# method names one for one.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("DOTweenModuleSprite");
		L.RegFunction("DOColor", DOColor);
		L.RegFunction("DOFade", DOFade);
		L.RegFunction("DOGradientColor", DOGradientColor);
		L.RegFunction("DOBlendableColor", DOBlendableColor);
		L.EndStaticLibs();
	}
}

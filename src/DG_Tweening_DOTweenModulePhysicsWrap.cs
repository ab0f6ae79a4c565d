/*
 * Exposes the rigidbody tweens of DOTweenModulePhysics to Lua as a static library named
 * "DOTweenModulePhysics". Each callback checks the Lua argument count and reads the arguments from
 * the Lua stack by position, starting at 1. It then forwards them to the matching
 * DOTweenModulePhysics method and pushes the returned tween back as the single Lua result.
 * Register must run against a LuaState before Lua code can call these names. Any exception thrown
 * while reading arguments or building the tween becomes a Lua error instead of escaping into
 * native code.
 */
using System;
using LuaInterface;

public class DG_Tweening_DOTweenModulePhysicsWrap
{
	/// <summary>
	/// The attribute marks the static method as a native-callable callback. Ahead-of-time builds
	/// require this because Lua reaches the method through a function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOMove(IntPtr L)
	{
		try
		{
			// The count must match exactly, so DOMove needs four Lua arguments and any other count
			// is rejected before the stack is read.
			ToLua.CheckArgsCount(L, 4);
			// Position 1 must hold a Rigidbody, and the untyped result of the check is cast back
			// to Rigidbody.
			UnityEngine.Rigidbody target = (UnityEngine.Rigidbody)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Rigidbody));
			UnityEngine.Vector3 arg = ToLua.ToVector3(L, 2);
			// luaL_checknumber returns a double, so the cast to float narrows the value at
			// position 3.
			float num = (float)LuaDLL.luaL_checknumber(L, 3);
			bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
			DG.Tweening.Tweener o = DG.Tweening.DOTweenModulePhysics.DOMove(target, arg, num, arg2);
			ToLua.PushObject(L, o);
			// Returning 1 tells Lua that exactly one value, the pushed tween, is the result of the
			// call.
			return 1;
		}
		catch (Exception e)
		{
			// The exception is reported through toluaL_exception and its return value goes back to
			// Lua, so a managed exception never unwinds through the native Lua frames.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOMoveX(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			UnityEngine.Rigidbody target = (UnityEngine.Rigidbody)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Rigidbody));
			// Here positions 2 and 3 are both plain numbers, unlike DOMove, where position 2 is a
			// Vector3.
			float num = (float)LuaDLL.luaL_checknumber(L, 2);
			float num2 = (float)LuaDLL.luaL_checknumber(L, 3);
			bool arg = LuaDLL.luaL_checkboolean(L, 4);
			DG.Tweening.Tweener o = DG.Tweening.DOTweenModulePhysics.DOMoveX(target, num, num2, arg);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOMoveY(IntPtr L)
	{
		try
		{
			// DOMoveY and DOMoveZ read their arguments in the same order as DOMoveX; only the
			// DOTweenModulePhysics method they call differs.
			ToLua.CheckArgsCount(L, 4);
			UnityEngine.Rigidbody target = (UnityEngine.Rigidbody)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Rigidbody));
			float num = (float)LuaDLL.luaL_checknumber(L, 2);
			float num2 = (float)LuaDLL.luaL_checknumber(L, 3);
			bool arg = LuaDLL.luaL_checkboolean(L, 4);
			DG.Tweening.Tweener o = DG.Tweening.DOTweenModulePhysics.DOMoveY(target, num, num2, arg);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOMoveZ(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			UnityEngine.Rigidbody target = (UnityEngine.Rigidbody)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Rigidbody));
			float num = (float)LuaDLL.luaL_checknumber(L, 2);
			float num2 = (float)LuaDLL.luaL_checknumber(L, 3);
			bool arg = LuaDLL.luaL_checkboolean(L, 4);
			DG.Tweening.Tweener o = DG.Tweening.DOTweenModulePhysics.DOMoveZ(target, num, num2, arg);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DORotate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			UnityEngine.Rigidbody target = (UnityEngine.Rigidbody)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Rigidbody));
			UnityEngine.Vector3 arg = ToLua.ToVector3(L, 2);
			float num = (float)LuaDLL.luaL_checknumber(L, 3);
			// The enum is fetched as an object and unboxed. The cast throws unless position 4
			// yields a boxed RotateMode, and the catch below turns that into a Lua error.
			DG.Tweening.RotateMode mode = (DG.Tweening.RotateMode)ToLua.CheckObject(L, 4, typeof(DG.Tweening.RotateMode));
			DG.Tweening.Tweener o = DG.Tweening.DOTweenModulePhysics.DORotate(target, arg, num, mode);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOLookAt(IntPtr L)
	{
		try
		{
			// DOLookAt is the only callback here that takes five arguments. The count stays fixed
			// even though the fifth value is nullable.
			ToLua.CheckArgsCount(L, 5);
			UnityEngine.Rigidbody target = (UnityEngine.Rigidbody)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Rigidbody));
			UnityEngine.Vector3 arg = ToLua.ToVector3(L, 2);
			float num = (float)LuaDLL.luaL_checknumber(L, 3);
			DG.Tweening.AxisConstraint axisConstraint = (DG.Tweening.AxisConstraint)ToLua.CheckObject(L, 4, typeof(DG.Tweening.AxisConstraint));
			// When the check returns null, casting it to Vector3? gives a value with no Vector3,
			// and that empty value is forwarded as up.
			UnityEngine.Vector3? up = (UnityEngine.Vector3?)ToLua.CheckVarObject(L, 5, typeof(UnityEngine.Vector3?));
			DG.Tweening.Tweener o = DG.Tweening.DOTweenModulePhysics.DOLookAt(target, arg, num, axisConstraint, up);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOJump(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 6);
			UnityEngine.Rigidbody target = (UnityEngine.Rigidbody)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Rigidbody));
			UnityEngine.Vector3 arg = ToLua.ToVector3(L, 2);
			float num = (float)LuaDLL.luaL_checknumber(L, 3);
			// The int cast truncates toward zero, so 2.9 from Lua becomes 2 and -1.5 becomes -1.
			int num2 = (int)LuaDLL.luaL_checknumber(L, 4);
			float num3 = (float)LuaDLL.luaL_checknumber(L, 5);
			bool arg2 = LuaDLL.luaL_checkboolean(L, 6);
			// DOJump returns a Sequence rather than a Tweener, so the pushed value is a Sequence.
			DG.Tweening.Sequence o = DG.Tweening.DOTweenModulePhysics.DOJump(target, arg, num, num2, num3, arg2);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOPath(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 7);
			UnityEngine.Rigidbody target = (UnityEngine.Rigidbody)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Rigidbody));
			// Position 2 must be a Lua array that converts to Vector3[], and that array is passed
			// as path.
			UnityEngine.Vector3[] path = ToLua.CheckObjectArray<UnityEngine.Vector3>(L, 2);
			float num = (float)LuaDLL.luaL_checknumber(L, 3);
			DG.Tweening.PathType type = (DG.Tweening.PathType)ToLua.CheckObject(L, 4, typeof(DG.Tweening.PathType));
			DG.Tweening.PathMode mode = (DG.Tweening.PathMode)ToLua.CheckObject(L, 5, typeof(DG.Tweening.PathMode));
			int num2 = (int)LuaDLL.luaL_checknumber(L, 6);
			// As with the up vector in DOLookAt, a null result from the check becomes a Color?
			// with no value.
			UnityEngine.Color? gizmoColor = (UnityEngine.Color?)ToLua.CheckVarObject(L, 7, typeof(UnityEngine.Color?));
			// The result is the path-specific TweenerCore type, not a plain Tweener.
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, DG.Tweening.Plugins.Core.PathCore.Path, DG.Tweening.Plugins.Options.PathOptions> o = DG.Tweening.DOTweenModulePhysics.DOPath(target, path, num, type, mode, num2, gizmoColor);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DOLocalPath(IntPtr L)
	{
		try
		{
			// DOLocalPath reads the same seven arguments in the same order as DOPath; only the
			// called method differs.
			ToLua.CheckArgsCount(L, 7);
			UnityEngine.Rigidbody target = (UnityEngine.Rigidbody)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Rigidbody));
			UnityEngine.Vector3[] path = ToLua.CheckObjectArray<UnityEngine.Vector3>(L, 2);
			float num = (float)LuaDLL.luaL_checknumber(L, 3);
			DG.Tweening.PathType type = (DG.Tweening.PathType)ToLua.CheckObject(L, 4, typeof(DG.Tweening.PathType));
			DG.Tweening.PathMode mode = (DG.Tweening.PathMode)ToLua.CheckObject(L, 5, typeof(DG.Tweening.PathMode));
			int num2 = (int)LuaDLL.luaL_checknumber(L, 6);
			UnityEngine.Color? gizmoColor = (UnityEngine.Color?)ToLua.CheckVarObject(L, 7, typeof(UnityEngine.Color?));
			DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, DG.Tweening.Plugins.Core.PathCore.Path, DG.Tweening.Plugins.Options.PathOptions> o = DG.Tweening.DOTweenModulePhysics.DOLocalPath(target, path, num, type, mode, num2, gizmoColor);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Binds the nine callbacks under Lua-side names. Changing a string changes what Lua scripts
	/// must call, not which C# method runs.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("DOTweenModulePhysics");
		L.RegFunction("DOMove", DOMove);
		L.RegFunction("DOMoveX", DOMoveX);
		L.RegFunction("DOMoveY", DOMoveY);
		L.RegFunction("DOMoveZ", DOMoveZ);
		L.RegFunction("DORotate", DORotate);
		L.RegFunction("DOLookAt", DOLookAt);
		L.RegFunction("DOJump", DOJump);
		L.RegFunction("DOPath", DOPath);
		L.RegFunction("DOLocalPath", DOLocalPath);
		// EndStaticLibs closes the library opened by BeginStaticLibs, and every RegFunction call
		// for this library sits between the two.
		L.EndStaticLibs();
	}
}

/*
 * Exposes SceneAnimaCtrl to Lua through tolua. Register binds two methods, an equality metamethod,
 * tostring and four read/write fields to the static callbacks below. Each callback reads its
 * arguments from the Lua stack at L, with the instance at index 1, and returns how many values it
 * pushed back. A failure is caught and turned into a Lua error by toluaL_exception, so managed
 * exceptions do not unwind through the Lua runtime.
 */
using System;
using LuaInterface;

public class SceneAnimaCtrlWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar call between BeginClass and EndClass attaches to this class
		// table, which names MonoBehaviour as its base type.
		L.BeginClass(typeof(SceneAnimaCtrl), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("BeginAnimation", BeginAnimation);
		L.RegFunction("clear", clear);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("curtainAnimator", get_curtainAnimator, set_curtainAnimator);
		L.RegVar("sceneObjAnimator", get_sceneObjAnimator, set_sceneObjAnimator);
		L.RegVar("cameraAnimator", get_cameraAnimator, set_cameraAnimator);
		L.RegVar("gameLogicRun", get_gameLogicRun, set_gameLogicRun);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BeginAnimation(IntPtr L)
	{
		try
		{
			// Expects exactly the instance, as with a Lua colon call; CheckObject raises a Lua
			// error if index 1 is not a SceneAnimaCtrl.
			ToLua.CheckArgsCount(L, 1);
			SceneAnimaCtrl sceneAnimaCtrl = (SceneAnimaCtrl)ToLua.CheckObject(L, 1, typeof(SceneAnimaCtrl));
			sceneAnimaCtrl.BeginAnimation();
			// Zero results, because nothing is pushed back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int clear(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SceneAnimaCtrl sceneAnimaCtrl = (SceneAnimaCtrl)ToLua.CheckObject(L, 1, typeof(SceneAnimaCtrl));
			sceneAnimaCtrl.clear();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a non-Unity argument fails at this cast and the
			// catch reports it as a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object overloads ==, so a destroyed object compares equal to null here,
			// not only by reference.
			bool b = obj == obj2;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_curtainAnimator(IntPtr L)
	{
		// Declared outside the try so the catch can see whether the instance was nil: with nil,
		// the cast yields null and the field read throws, giving "attempt to index curtainAnimator
		// on a nil value" rather than the raw exception text.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SceneAnimaCtrl sceneAnimaCtrl = (SceneAnimaCtrl)obj;
			UnityEngine.Animator animator = sceneAnimaCtrl.curtainAnimator;
			// One result: the Animator reference, pushed as a Lua userdata.
			ToLua.Push(L, animator);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index curtainAnimator on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_sceneObjAnimator(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SceneAnimaCtrl sceneAnimaCtrl = (SceneAnimaCtrl)obj;
			UnityEngine.Animator animator = sceneAnimaCtrl.sceneObjAnimator;
			ToLua.Push(L, animator);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index sceneObjAnimator on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cameraAnimator(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SceneAnimaCtrl sceneAnimaCtrl = (SceneAnimaCtrl)obj;
			UnityEngine.Animator animator = sceneAnimaCtrl.cameraAnimator;
			ToLua.Push(L, animator);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index cameraAnimator on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gameLogicRun(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SceneAnimaCtrl sceneAnimaCtrl = (SceneAnimaCtrl)obj;
			Action value = sceneAnimaCtrl.gameLogicRun;
			// The stored delegate is pushed as it is, so Lua receives whatever Action was last
			// assigned.
			ToLua.Push(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index gameLogicRun on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curtainAnimator(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SceneAnimaCtrl sceneAnimaCtrl = (SceneAnimaCtrl)obj;
			// Index 1 is the instance and index 2 the new value; CheckUnityObject raises a Lua
			// error unless the value is an Animator.
			UnityEngine.Animator curtainAnimator = (UnityEngine.Animator)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Animator));
			sceneAnimaCtrl.curtainAnimator = curtainAnimator;
			// Zero results, because a setter returns nothing to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index curtainAnimator on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_sceneObjAnimator(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SceneAnimaCtrl sceneAnimaCtrl = (SceneAnimaCtrl)obj;
			UnityEngine.Animator sceneObjAnimator = (UnityEngine.Animator)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Animator));
			sceneAnimaCtrl.sceneObjAnimator = sceneObjAnimator;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index sceneObjAnimator on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cameraAnimator(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SceneAnimaCtrl sceneAnimaCtrl = (SceneAnimaCtrl)obj;
			UnityEngine.Animator cameraAnimator = (UnityEngine.Animator)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Animator));
			sceneAnimaCtrl.cameraAnimator = cameraAnimator;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index cameraAnimator on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gameLogicRun(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SceneAnimaCtrl sceneAnimaCtrl = (SceneAnimaCtrl)obj;
			Action gameLogicRun;
			// A Lua function and a managed Action reach this setter differently, so the raw Lua
			// type chooses the conversion.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				// Any non-function value must already be an Action, or CheckObject raises a Lua
				// error.
				gameLogicRun = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
			// Wraps the Lua function in an Action that calls back into Lua when invoked.
			gameLogicRun = DelegateFactory.CreateDelegate(typeof(Action), func) as Action;
			}
			// Plain assignment replaces any earlier delegate instead of combining with it.
			sceneAnimaCtrl.gameLogicRun = gameLogicRun;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index gameLogicRun on a nil value" : e.Message);
		}
	}
}

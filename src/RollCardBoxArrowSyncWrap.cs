/*
 * Exposes the RollCardBoxArrowSync MonoBehaviour to Lua through ToLua: Register builds a Lua class
 * table of methods and field accessors, and each static callback reads its arguments from the Lua
 * stack, calls the component, and pushes any result back. Every callback returns the count of
 * values it pushed, and exceptions are caught and handed to toluaL_exception instead of escaping
 * into native Lua code. No state is kept between calls; each callback works only on the stack it
 * is given, with the component instance always at index 1.
 */
using System;
using LuaInterface;

public class RollCardBoxArrowSyncWrap
{
	/// <summary>
	/// Must run before any Lua script touches the type. Every RegFunction and RegVar call between
	/// BeginClass and EndClass attaches to this class's table, so moving one outside that pair
	/// would leave it unregistered or attach it to another class.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Naming MonoBehaviour as the base type links this class to the already registered base
		// class, so members not listed below can be found by walking up the inheritance chain from
		// Lua.
		L.BeginClass(typeof(RollCardBoxArrowSync), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("InitBox", InitBox);
		L.RegFunction("UpdateTextColorAndLine", UpdateTextColorAndLine);
		L.RegFunction("UpdateArrows", UpdateArrows);
		L.RegFunction("ChildOnCenter", ChildOnCenter);
		L.RegFunction("RePositionNow", RePositionNow);
		L.RegFunction("ShowRedArrow", ShowRedArrow);
		L.RegFunction("HideAllArrow", HideAllArrow);
		L.RegFunction("ShowAllArrow", ShowAllArrow);
		L.RegFunction("CheckIsResOnCenter", CheckIsResOnCenter);
		// Maps Lua's == on two wrapped objects to op_Equality, so the comparison uses
		// UnityEngine.Object equality rather than Lua reference identity.
		L.RegFunction("__eq", op_Equality);
		// Lets tostring() and print() in Lua show the object through the shared ToLua formatter
		// rather than a raw userdata address.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter callback, so reading or assigning the field from
		// Lua becomes a call into the matching get_ or set_ method below.
		L.RegVar("shakePhoneTime", get_shakePhoneTime, set_shakePhoneTime);
		L.RegVar("shakePhoneAmplitude", get_shakePhoneAmplitude, set_shakePhoneAmplitude);
		L.RegVar("up", get_up, set_up);
		L.RegVar("down", get_down, set_down);
		L.RegVar("upDark", get_upDark, set_upDark);
		L.RegVar("downDark", get_downDark, set_downDark);
		L.RegVar("scrollbar", get_scrollbar, set_scrollbar);
		L.RegVar("mCostBox", get_mCostBox, set_mCostBox);
		L.RegVar("mCoverBox", get_mCoverBox, set_mCoverBox);
		L.RegVar("ScrollBottom", get_ScrollBottom, set_ScrollBottom);
		L.RegVar("ScrollMask", get_ScrollMask, set_ScrollMask);
		L.RegVar("overMask", get_overMask, set_overMask);
		L.RegVar("scaleAll", get_scaleAll, set_scaleAll);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a native callback, which ahead-of-time compiled
	/// platforms need before Lua can call it through a function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitBox(IntPtr L)
	{
		int result;
		try
		{
			// Lua passes the instance as the first argument, so 9 here means 8 real arguments
			// after self; any other count raises a Lua error before anything is read.
			ToLua.CheckArgsCount(L, 9);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)ToLua.CheckObject(L, 1, typeof(RollCardBoxArrowSync));
			// luaL_checknumber yields a double, and the cast to int truncates toward zero, so a
			// Lua value of 2.7 arrives as index 2 and -1.5 as -1.
			int centerIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			int upIndex = (int)LuaDLL.luaL_checknumber(L, 3);
			int downIndex = (int)LuaDLL.luaL_checknumber(L, 4);
			int upBottomIndex = (int)LuaDLL.luaL_checknumber(L, 5);
			int downBottomIndex = (int)LuaDLL.luaL_checknumber(L, 6);
			Action<int> cellUpdateAction = null;
			// Argument 7 may be either a plain Lua function or an Action<int> already wrapped as
			// userdata; the type test decides which conversion path is taken.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 7);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				// For anything other than a Lua function, CheckObject requires an existing
				// Action<int> object and raises a Lua error for any other value.
				cellUpdateAction = (Action<int>)ToLua.CheckObject(L, 7, typeof(Action<int>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 7);
				// A Lua function is wrapped in a delegate built by DelegateFactory, so when the
				// component invokes the Action<int> the call runs back into Lua with the int
				// argument.
				cellUpdateAction = (DelegateFactory.CreateDelegate(typeof(Action<int>), func) as Action<int>);
			}
			// This argument is read through the int64 helper rather than luaL_checknumber, so it
			// comes back as a long instead of passing through the double path the other numeric
			// arguments use.
			long turnShapCheckTime = LuaDLL.tolua_checkint64(L, 8);
			int turnShapCheckCnt = (int)LuaDLL.luaL_checknumber(L, 9);
			rollCardBoxArrowSync.InitBox(centerIndex, upIndex, downIndex, upBottomIndex, downBottomIndex, cellUpdateAction, turnShapCheckTime, turnShapCheckCnt);
			// A return of 0 tells Lua that nothing was pushed, so the Lua call has no results.
			result = 0;
		}
		catch (Exception e)
		{
			// Any exception thrown above, including argument check failures, becomes a Lua error
			// here; the value returned is what Lua receives from this native call.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UpdateTextColorAndLine(IntPtr L)
	{
		int result;
		try
		{
			// Only the instance is expected; any extra argument passed from Lua fails this check.
			ToLua.CheckArgsCount(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)ToLua.CheckObject(L, 1, typeof(RollCardBoxArrowSync));
			rollCardBoxArrowSync.UpdateTextColorAndLine();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UpdateArrows(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)ToLua.CheckObject(L, 1, typeof(RollCardBoxArrowSync));
			// The double read from Lua is narrowed to float, so precision beyond float range is
			// dropped before UpdateArrows sees it.
			float deltaPos = (float)LuaDLL.luaL_checknumber(L, 2);
			rollCardBoxArrowSync.UpdateArrows(deltaPos);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChildOnCenter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)ToLua.CheckObject(L, 1, typeof(RollCardBoxArrowSync));
			// Truncated to int in the same way as the InitBox indices, so fractional Lua numbers
			// lose their fraction.
			int onCenterObjIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			int value = rollCardBoxArrowSync.ChildOnCenter(onCenterObjIndex);
			// The int returned by ChildOnCenter is pushed as a Lua integer, and returning 1 makes
			// it the single result of the Lua call.
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RePositionNow(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)ToLua.CheckObject(L, 1, typeof(RollCardBoxArrowSync));
			// Narrowed from double to float before it reaches RePositionNow.
			float offset = (float)LuaDLL.luaL_checknumber(L, 2);
			int value = rollCardBoxArrowSync.RePositionNow(offset);
			// RePositionNow's int result is handed back to Lua as the call's one return value.
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowRedArrow(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)ToLua.CheckObject(L, 1, typeof(RollCardBoxArrowSync));
			// luaL_checkboolean requires a boolean at argument 2 and raises a Lua error for other
			// types.
			bool isRed = LuaDLL.luaL_checkboolean(L, 2);
			rollCardBoxArrowSync.ShowRedArrow(isRed);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HideAllArrow(IntPtr L)
	{
		int result;
		try
		{
			// Takes only the instance; HideAllArrow and ShowAllArrow below share this one-argument
			// shape.
			ToLua.CheckArgsCount(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)ToLua.CheckObject(L, 1, typeof(RollCardBoxArrowSync));
			rollCardBoxArrowSync.HideAllArrow();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowAllArrow(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)ToLua.CheckObject(L, 1, typeof(RollCardBoxArrowSync));
			rollCardBoxArrowSync.ShowAllArrow();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CheckIsResOnCenter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)ToLua.CheckObject(L, 1, typeof(RollCardBoxArrowSync));
			bool value = rollCardBoxArrowSync.CheckIsResOnCenter();
			// The bool from CheckIsResOnCenter becomes a Lua boolean, the call's only result.
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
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
			// ToObject does no type check, so a nil argument becomes null, while a non-Unity
			// object makes this cast throw and go to the catch block.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's own == operator, so a destroyed component compares equal
			// to null here even though the C# reference is still set.
			bool o = lhs == rhs;
			LuaDLL.lua_pushboolean(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_shakePhoneTime(IntPtr L)
	{
		// obj starts as null so the catch block can tell a nil receiver apart from other failures;
		// if argument 1 was nil it stays null.
		object obj = null;
		int result;
		try
		{
			// Getters read the receiver with ToObject rather than a checked read, so a nil
			// receiver leads to a NullReferenceException on the field access below.
			obj = ToLua.ToObject(L, 1);
			// A non-nil receiver of the wrong type makes this cast throw, and the catch then
			// reports the exception's own message because obj is not null.
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			long shakePhoneTime = rollCardBoxArrowSync.shakePhoneTime;
			// Pushed with the int64 helper to match how set_shakePhoneTime reads the value back
			// in.
			LuaDLL.tolua_pushint64(L, shakePhoneTime);
			result = 1;
		}
		catch (Exception e)
		{
			// When the receiver was nil the error reads like Lua's native nil-index message naming
			// the field; otherwise the exception text is used as it is.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index shakePhoneTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_shakePhoneAmplitude(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			int shakePhoneAmplitude = rollCardBoxArrowSync.shakePhoneAmplitude;
			// The int field is pushed as a Lua integer, the reverse of the truncating read in
			// set_shakePhoneAmplitude.
			LuaDLL.lua_pushinteger(L, shakePhoneAmplitude);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index shakePhoneAmplitude on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_up(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			UnityEngine.UI.Image up = rollCardBoxArrowSync.up;
			// ToLua.Push wraps the Unity component as userdata, so the same Image can be handed
			// back to Unity code later.
			ToLua.Push(L, up);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index up on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_down(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			UnityEngine.UI.Image down = rollCardBoxArrowSync.down;
			ToLua.Push(L, down);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index down on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_upDark(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			// GameObject fields such as upDark and downDark are pushed the same way as the
			// component fields.
			UnityEngine.GameObject upDark = rollCardBoxArrowSync.upDark;
			ToLua.Push(L, upDark);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index upDark on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_downDark(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			UnityEngine.GameObject downDark = rollCardBoxArrowSync.downDark;
			ToLua.Push(L, downDark);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index downDark on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scrollbar(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			UnityEngine.UI.Scrollbar scrollbar = rollCardBoxArrowSync.scrollbar;
			ToLua.Push(L, scrollbar);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scrollbar on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mCostBox(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			// The field holds a RollCardBoxItem; this getter and set_mCostBox both use that type.
			RollCardBoxItem mCostBox = rollCardBoxArrowSync.mCostBox;
			ToLua.Push(L, mCostBox);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mCostBox on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mCoverBox(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			UnityEngine.GameObject mCoverBox = rollCardBoxArrowSync.mCoverBox;
			ToLua.Push(L, mCoverBox);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mCoverBox on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ScrollBottom(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			// ScrollBottom and ScrollMask are both typed ScrollRectMe and each has its own getter
			// and setter pair.
			ScrollRectMe scrollBottom = rollCardBoxArrowSync.ScrollBottom;
			ToLua.Push(L, scrollBottom);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index ScrollBottom on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ScrollMask(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			ScrollRectMe scrollMask = rollCardBoxArrowSync.ScrollMask;
			ToLua.Push(L, scrollMask);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index ScrollMask on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_overMask(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			// overMask is exposed as a Transform, and set_overMask checks for that same type.
			UnityEngine.Transform overMask = rollCardBoxArrowSync.overMask;
			ToLua.Push(L, overMask);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index overMask on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scaleAll(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			float scaleAll = rollCardBoxArrowSync.scaleAll;
			// Widening the float to double for Lua is exact, so reading scaleAll returns precisely
			// the stored float.
			LuaDLL.lua_pushnumber(L, (double)scaleAll);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scaleAll on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Setters take the instance at index 1 and the new value at index 2; they check only the
	/// value's type, so a nil receiver is reported through the same nil-index message as the
	/// getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_shakePhoneTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			// Read as int64 to pair with get_shakePhoneTime, so a long value goes from Lua to the
			// field and back by the same route.
			long shakePhoneTime = LuaDLL.tolua_checkint64(L, 2);
			rollCardBoxArrowSync.shakePhoneTime = shakePhoneTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index shakePhoneTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_shakePhoneAmplitude(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			// Truncated toward zero like the other int reads, so assigning 3.9 from Lua stores 3.
			int shakePhoneAmplitude = (int)LuaDLL.luaL_checknumber(L, 2);
			rollCardBoxArrowSync.shakePhoneAmplitude = shakePhoneAmplitude;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index shakePhoneAmplitude on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_up(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			// CheckUnityObject verifies that argument 2 is an Image and raises a Lua error
			// otherwise, so a value of the wrong type never reaches the field.
			UnityEngine.UI.Image up = (UnityEngine.UI.Image)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			rollCardBoxArrowSync.up = up;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index up on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_down(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			UnityEngine.UI.Image down = (UnityEngine.UI.Image)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			rollCardBoxArrowSync.down = down;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index down on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_upDark(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			// GameObject fields are checked against GameObject, so passing a component instead of
			// its GameObject is refused.
			UnityEngine.GameObject upDark = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			rollCardBoxArrowSync.upDark = upDark;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index upDark on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_downDark(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			UnityEngine.GameObject downDark = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			rollCardBoxArrowSync.downDark = downDark;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index downDark on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_scrollbar(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			UnityEngine.UI.Scrollbar scrollbar = (UnityEngine.UI.Scrollbar)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Scrollbar));
			rollCardBoxArrowSync.scrollbar = scrollbar;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scrollbar on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mCostBox(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			// The value must be a RollCardBoxItem, the same type get_mCostBox pushes.
			RollCardBoxItem mCostBox = (RollCardBoxItem)ToLua.CheckUnityObject(L, 2, typeof(RollCardBoxItem));
			rollCardBoxArrowSync.mCostBox = mCostBox;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mCostBox on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mCoverBox(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			UnityEngine.GameObject mCoverBox = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			rollCardBoxArrowSync.mCoverBox = mCoverBox;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mCoverBox on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ScrollBottom(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			// The check is against ScrollRectMe, so a plain Unity ScrollRect or another component
			// is refused here.
			ScrollRectMe scrollBottom = (ScrollRectMe)ToLua.CheckUnityObject(L, 2, typeof(ScrollRectMe));
			rollCardBoxArrowSync.ScrollBottom = scrollBottom;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index ScrollBottom on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ScrollMask(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			ScrollRectMe scrollMask = (ScrollRectMe)ToLua.CheckUnityObject(L, 2, typeof(ScrollRectMe));
			rollCardBoxArrowSync.ScrollMask = scrollMask;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index ScrollMask on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_overMask(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			// Only a Transform passes this check, matching what get_overMask returns.
			UnityEngine.Transform overMask = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			rollCardBoxArrowSync.overMask = overMask;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index overMask on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_scaleAll(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RollCardBoxArrowSync rollCardBoxArrowSync = (RollCardBoxArrowSync)obj;
			// The Lua number is narrowed to float before storing, so a later read of scaleAll
			// returns the rounded float, not the exact number that was assigned.
			float scaleAll = (float)LuaDLL.luaL_checknumber(L, 2);
			rollCardBoxArrowSync.scaleAll = scaleAll;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scaleAll on a nil value" : e.Message);
		}
		return result;
	}
}

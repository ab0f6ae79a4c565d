/*
 * Exposes the CurvePosUpdate component to Lua through tolua. Register builds a Lua class and maps
 * each Lua-visible method and field name to one of the static callbacks below. Lua then calls
 * those callbacks with the target object in stack slot 1 and any arguments after it. Every
 * callback returns how many values it pushed. Any exception is caught and routed to
 * toluaL_exception, so it surfaces as a Lua error and does not unwind through the native caller.
 */
using LuaInterface;
using System;
using UnityEngine;

public class CurvePosUpdateWrap
{
	public static void Register(LuaState L)
	{
		// Passing MonoBehaviour as the base type lets lookups that miss in this class fall through
		// to the MonoBehaviour binding.
		L.BeginClass(typeof(CurvePosUpdate), typeof(MonoBehaviour));
		L.RegFunction("SetPosition", new LuaCSFunction(CurvePosUpdateWrap.SetPosition));
		L.RegFunction("DoUpdate", new LuaCSFunction(CurvePosUpdateWrap.DoUpdate));
		// __eq makes Lua's == on two of these objects go through op_Equality instead of comparing
		// the raw userdata.
		L.RegFunction("__eq", new LuaCSFunction(CurvePosUpdateWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so these fields are both readable and writable
		// from Lua as plain properties, for example obj.Dist = 5.
		L.RegVar("QOffset", new LuaCSFunction(CurvePosUpdateWrap.get_QOffset), new LuaCSFunction(CurvePosUpdateWrap.set_QOffset));
		L.RegVar("Dist", new LuaCSFunction(CurvePosUpdateWrap.get_Dist), new LuaCSFunction(CurvePosUpdateWrap.set_Dist));
		L.RegVar("vPos", new LuaCSFunction(CurvePosUpdateWrap.get_vPos), new LuaCSFunction(CurvePosUpdateWrap.set_vPos));
		L.RegVar("olpPos", new LuaCSFunction(CurvePosUpdateWrap.get_olpPos), new LuaCSFunction(CurvePosUpdateWrap.set_olpPos));
		L.RegVar("offsetValue", new LuaCSFunction(CurvePosUpdateWrap.get_offsetValue), new LuaCSFunction(CurvePosUpdateWrap.set_offsetValue));
		L.RegVar("mt", new LuaCSFunction(CurvePosUpdateWrap.get_mt), new LuaCSFunction(CurvePosUpdateWrap.set_mt));
		L.EndClass();
	}

	/// <summary>
	/// Expects exactly four stack values: the component and then three numbers. Each number arrives
	/// as a Lua double and is narrowed to float before the component's SetPosition sees it.
	/// Returning 0 tells Lua that nothing was pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetPosition(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			CurvePosUpdate curvePosUpdate = (CurvePosUpdate)ToLua.CheckObject(L, 1, typeof(CurvePosUpdate));
			float nFromX = (float)LuaDLL.luaL_checknumber(L, 2);
			float nFromY = (float)LuaDLL.luaL_checknumber(L, 3);
			float nFromZ = (float)LuaDLL.luaL_checknumber(L, 4);
			curvePosUpdate.SetPosition(nFromX, nFromY, nFromZ);
			result = 0;
		}
		catch (Exception e)
		{
			// Any failure, including a wrong argument count or a first argument that is not a
			// CurvePosUpdate, is turned into a Lua-side error here.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Checks that there is exactly one argument, the component itself, calls its DoUpdate and
	/// pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DoUpdate(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			CurvePosUpdate curvePosUpdate = (CurvePosUpdate)ToLua.CheckObject(L, 1, typeof(CurvePosUpdate));
			curvePosUpdate.DoUpdate();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Uses ToObject rather than CheckObject, so nil and any UnityEngine.Object are accepted on
	/// either side. A value that is not an Object makes the cast throw.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This is UnityEngine.Object's overloaded ==, so a destroyed component compares equal
			// to nil, not only a missing one.
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Reads QOffset from the object in slot 1, pushes it as a Lua Vector3 and returns 1 for one
	/// result. The object is fetched without a type check. If it is nil, obj stays null and the
	/// member access throws, which the catch reports with the nil-index message. Any other wrong
	/// type fails the cast and reports the exception's own message. The other getters follow the
	/// same pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_QOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CurvePosUpdate curvePosUpdate = (CurvePosUpdate)obj;
			Vector3 qOffset = curvePosUpdate.QOffset;
			ToLua.Push(L, qOffset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index QOffset on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The float widens to a double for Lua, so a stored 0.1f comes back as about 0.100000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Dist(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CurvePosUpdate curvePosUpdate = (CurvePosUpdate)obj;
			float dist = curvePosUpdate.Dist;
			LuaDLL.lua_pushnumber(L, (double)dist);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Dist on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_vPos(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CurvePosUpdate curvePosUpdate = (CurvePosUpdate)obj;
			Vector3 vPos = curvePosUpdate.vPos;
			ToLua.Push(L, vPos);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index vPos on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_olpPos(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CurvePosUpdate curvePosUpdate = (CurvePosUpdate)obj;
			Vector3 olpPos = curvePosUpdate.olpPos;
			ToLua.Push(L, olpPos);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index olpPos on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_offsetValue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CurvePosUpdate curvePosUpdate = (CurvePosUpdate)obj;
			float offsetValue = curvePosUpdate.offsetValue;
			LuaDLL.lua_pushnumber(L, (double)offsetValue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index offsetValue on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Unlike the Vector3 fields, the matrix goes through the generic value-type push, PushValue,
	/// rather than a dedicated Vector3-style push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mt(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CurvePosUpdate curvePosUpdate = (CurvePosUpdate)obj;
			Matrix4x4 mt = curvePosUpdate.mt;
			ToLua.PushValue(L, mt);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mt on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// In each setter, slot 1 is the object and slot 2 the new value. Nothing is pushed, so the
	/// setter returns 0. Errors follow the same nil-or-message rule as the getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_QOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CurvePosUpdate curvePosUpdate = (CurvePosUpdate)obj;
			// ToVector3 reads the Lua Vector3 in slot 2 and converts it to Unity's struct before
			// the assignment.
			Vector3 qOffset = ToLua.ToVector3(L, 2);
			curvePosUpdate.QOffset = qOffset;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index QOffset on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Dist(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CurvePosUpdate curvePosUpdate = (CurvePosUpdate)obj;
			// luaL_checknumber rejects a non-number in slot 2. The double is narrowed to float, so
			// any precision beyond float is lost.
			float dist = (float)LuaDLL.luaL_checknumber(L, 2);
			curvePosUpdate.Dist = dist;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Dist on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_vPos(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CurvePosUpdate curvePosUpdate = (CurvePosUpdate)obj;
			Vector3 vPos = ToLua.ToVector3(L, 2);
			curvePosUpdate.vPos = vPos;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index vPos on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_olpPos(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CurvePosUpdate curvePosUpdate = (CurvePosUpdate)obj;
			Vector3 olpPos = ToLua.ToVector3(L, 2);
			curvePosUpdate.olpPos = olpPos;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index olpPos on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_offsetValue(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CurvePosUpdate curvePosUpdate = (CurvePosUpdate)obj;
			float offsetValue = (float)LuaDLL.luaL_checknumber(L, 2);
			curvePosUpdate.offsetValue = offsetValue;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index offsetValue on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mt(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			CurvePosUpdate curvePosUpdate = (CurvePosUpdate)obj;
			// CheckObject requires the value in slot 2 to be a boxed Matrix4x4 before the unboxing
			// cast.
			Matrix4x4 mt = (Matrix4x4)ToLua.CheckObject(L, 2, typeof(Matrix4x4));
			curvePosUpdate.mt = mt;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mt on a nil value" : e.Message);
		}
		return result;
	}
}

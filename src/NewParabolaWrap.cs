/*
 * Exposes NewParabola to Lua through ToLua. Register declares it as a MonoBehaviour subclass and
 * binds its three methods, equality, string conversion and its three public fields. Each bound
 * function reads its arguments from the Lua stack, calls the component, pushes any result and
 * returns how many values it pushed. Any exception thrown inside is caught and handed to
 * toluaL_exception.
 */
using System;
using LuaInterface;

public class NewParabolaWrap
{
	public static void Register(LuaState L)
	{
		// The names registered here are the keys Lua code uses; RegVar pairs a getter with a
		// setter.
		L.BeginClass(typeof(NewParabola), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("GetWorldPositionOnPlane", GetWorldPositionOnPlane);
		L.RegFunction("Show", Show);
		L.RegFunction("Free", Free);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("uiCamera", get_uiCamera, set_uiCamera);
		L.RegVar("material", get_material, set_material);
		L.RegVar("material2", get_material2, set_material2);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWorldPositionOnPlane(IntPtr L)
	{
		try
		{
			// Three arguments: the component itself, the screen position and z; a wrong count
			// throws and becomes a Lua error.
			ToLua.CheckArgsCount(L, 3);
			NewParabola obj = (NewParabola)ToLua.CheckObject(L, 1, typeof(NewParabola));
			UnityEngine.Vector3 screenPosition = ToLua.ToVector3(L, 2);
			float z = (float)LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Vector3 ret = obj.GetWorldPositionOnPlane(screenPosition, z);
			ToLua.Push(L, ret);
			// One return value, the world position, is left on the stack.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			NewParabola obj = (NewParabola)ToLua.CheckObject(L, 1, typeof(NewParabola));
			UnityEngine.Vector3 startPos = ToLua.ToVector3(L, 2);
			UnityEngine.Vector3 endPos = ToLua.ToVector3(L, 3);
			obj.Show(startPos, endPos);
			// Show gives nothing back to Lua, so no values are pushed.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Free(IntPtr L)
	{
		try
		{
			// Only the component itself is expected.
			ToLua.CheckArgsCount(L, 1);
			NewParabola obj = (NewParabola)ToLua.CheckObject(L, 1, typeof(NewParabola));
			obj.Free();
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
			// ToObject does not check types; the casts throw if either side is not a Unity object.
			UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so a destroyed object compares equal to nil.
			bool equal = left == right;
			LuaDLL.lua_pushboolean(L, equal);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uiCamera(IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject is used rather than CheckObject, so a nil self reaches the field read as
			// null, and that exception gets the nil-index message below.
			o = ToLua.ToObject(L, 1);
			NewParabola obj = (NewParabola)o;
			UnityEngine.Camera ret = obj.uiCamera;
			// The cast picks the UnityEngine.Object overload of Push.
			ToLua.Push(L, (UnityEngine.Object)ret);
			return 1;
		}
		catch (Exception e)
		{
			// A nil self gets a Lua-style index message; any other failure keeps the exception's
			// own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index uiCamera on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_material(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			NewParabola obj = (NewParabola)o;
			UnityEngine.Material ret = obj.material;
			ToLua.Push(L, (UnityEngine.Object)ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index material on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_material2(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			NewParabola obj = (NewParabola)o;
			UnityEngine.Material ret = obj.material2;
			ToLua.Push(L, (UnityEngine.Object)ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index material2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uiCamera(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			NewParabola obj = (NewParabola)o;
			// CheckUnityObject checks the new value against Camera before it is stored.
			UnityEngine.Camera value = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Camera));
			obj.uiCamera = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index uiCamera on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_material(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			NewParabola obj = (NewParabola)o;
			// The same check is made against Material; material2 follows the same pattern.
			UnityEngine.Material value = (UnityEngine.Material)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Material));
			obj.material = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index material on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_material2(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			NewParabola obj = (NewParabola)o;
			UnityEngine.Material value = (UnityEngine.Material)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Material));
			obj.material2 = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index material2 on a nil value" : e.Message);
		}
	}
}

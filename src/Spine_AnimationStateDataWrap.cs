/*
 * Binds Spine.AnimationStateData to Lua so scripts can create it from a SkeletonData and set or
 * query mix durations between animations. Register maps the Lua names to the static callbacks
 * below. Each callback checks the Lua stack, calls the matching Spine member and returns how many
 * results it pushed. Exceptions are turned into Lua errors.
 */
using System;
using LuaInterface;
using Spine;
using Object = UnityEngine.Object;

public class Spine_AnimationStateDataWrap
{
	/// <summary>
	/// SkeletonData is registered with a null setter, so it is read-only from Lua. DefaultMix can
	/// be both read and written.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Spine.AnimationStateData), typeof(System.Object));
		L.RegFunction("SetMix", SetMix);
		L.RegFunction("GetMix", GetMix);
		L.RegFunction("New", _CreateSpine_AnimationStateData);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("SkeletonData", get_SkeletonData, null);
		L.RegVar("DefaultMix", get_DefaultMix, set_DefaultMix);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSpine_AnimationStateData(IntPtr L)
	{
		try
		{
			// The number of arguments on the stack chooses the path. Only the one-argument form is
			// supported.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				// CheckObject raises a Lua error unless the argument is a SkeletonData.
				SkeletonData arg0 = (SkeletonData)LuaInterface.ToLua.CheckObject(L, 1, typeof(SkeletonData));
				Spine.AnimationStateData obj = new Spine.AnimationStateData(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Spine.AnimationStateData.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two SetMix overloads share one Lua name. The stack's count and types pick the overload: an
	/// AnimationStateData, two Animation objects and a number pick the first, while two strings
	/// instead of the Animations pick the second.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMix(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(Spine.AnimationStateData), typeof(Spine.Animation), typeof(Spine.Animation), typeof(System.Single)))
			{
				Spine.AnimationStateData obj = (Spine.AnimationStateData)LuaInterface.ToLua.ToObject(L, 1);
				Spine.Animation arg0 = (Spine.Animation)LuaInterface.ToLua.ToObject(L, 2);
				Spine.Animation arg1 = (Spine.Animation)LuaInterface.ToLua.ToObject(L, 3);
				// The Lua number is a double and is narrowed to float for Spine. For example, 0.2
				// becomes the nearest float value.
				float arg2 = (float)LuaDLL.lua_tonumber(L, 4);
				obj.SetMix(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(Spine.AnimationStateData), typeof(string), typeof(string), typeof(System.Single)))
			{
				Spine.AnimationStateData obj = (Spine.AnimationStateData)LuaInterface.ToLua.ToObject(L, 1);
				string arg0 = LuaInterface.ToLua.ToString(L, 2);
				string arg1 = LuaInterface.ToLua.ToString(L, 3);
				float arg2 = (float)LuaDLL.lua_tonumber(L, 4);
				obj.SetMix(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Any other count or type mix, such as three arguments or a number in place of an
				// animation, ends here.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: Spine.AnimationStateData.SetMix");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetMix(IntPtr L)
	{
		try
		{
			// Exactly three values are required: the receiver and the two Animation objects.
			// CheckObject raises an error when a type does not match.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Spine.AnimationStateData obj = (Spine.AnimationStateData)LuaInterface.ToLua.CheckObject(L, 1, typeof(Spine.AnimationStateData));
			Spine.Animation arg0 = (Spine.Animation)LuaInterface.ToLua.CheckObject(L, 2, typeof(Spine.Animation));
			Spine.Animation arg1 = (Spine.Animation)LuaInterface.ToLua.CheckObject(L, 3, typeof(Spine.Animation));
			float o = obj.GetMix(arg0, arg1);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SkeletonData(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Spine.AnimationStateData obj = (Spine.AnimationStateData)o;
			SkeletonData ret = obj.SkeletonData;
			// PushObject is used so the returned SkeletonData reaches Lua as an object reference.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SkeletonData on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_DefaultMix(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Spine.AnimationStateData obj = (Spine.AnimationStateData)o;
			float ret = obj.DefaultMix;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DefaultMix on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_DefaultMix(IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Spine.AnimationStateData obj = (Spine.AnimationStateData)o;
			// luaL_checknumber raises an error on a non-number value before DefaultMix is changed.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.DefaultMix = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DefaultMix on a nil value" : e.Message);
		}
	}
}

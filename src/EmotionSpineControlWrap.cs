/*
 * Exposes a Unity component's three methods and three AnimationCurve members to Lua through ToLua
 * bindings. Register must run on a LuaState first; it builds the class table and maps each Lua
 * name to a static callback below. Each callback reads its arguments from the Lua stack, with the
 * component itself at index 1, converts them, calls the component, and returns how many values it
 * pushed back to Lua. Exceptions are caught and converted into Lua errors instead of crossing into
 * native code.
 */
using System;
using LuaInterface;

public class EmotionSpineControlWrap
{
	public static void Register(LuaState L)
	{
        // Declaring MonoBehaviour as the base lets Lua reach inherited members through the base
        // class table; every RegFunction and RegVar call must come between BeginClass and EndClass
        // to land in this class.
        L.BeginClass(typeof(EmotionSpineControl), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("InitTracks", InitTracks);
		L.RegFunction("PlaySpineEmotion", PlaySpineEmotion);
		L.RegFunction("PlaySpineOtherEmotion", PlaySpineOtherEmotion);
		// Maps Lua's == operator onto the op_Equality callback below.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and setter callback, so Lua can read or assign the field like
		// a plain property.
		L.RegVar("stayCurve", get_stayCurve, set_stayCurve);
		L.RegVar("staySpeedCurve", get_staySpeedCurve, set_staySpeedCurve);
		L.RegVar("yScaleCurve", get_yScaleCurve, set_yScaleCurve);
        L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitTracks(IntPtr L)
	{
		try
		{
			// The count includes the component at index 1, so nine method arguments give ten; any
			// other count raises a Lua error.
			ToLua.CheckArgsCount(L, 10);
			EmotionSpineControl obj = (EmotionSpineControl)ToLua.CheckObject(L, 1, typeof(EmotionSpineControl));
			string arg0 = ToLua.CheckString(L, 2);
			// luaL_checknumber yields a double, so the int cast truncates toward zero: a Lua value
			// of 2.9 becomes 2 and -2.9 becomes -2.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			string arg2 = ToLua.CheckString(L, 4);
			float arg3 = (float)LuaDLL.luaL_checknumber(L, 5);
			bool arg4 = LuaDLL.luaL_checkboolean(L, 6);
			int arg5 = (int)LuaDLL.luaL_checknumber(L, 7);
			string arg6 = ToLua.CheckString(L, 8);
			float arg7 = (float)LuaDLL.luaL_checknumber(L, 9);
			bool arg8 = LuaDLL.luaL_checkboolean(L, 10);
			obj.InitTracks(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
			// Returning 0 tells Lua that no results were pushed.
			return 0;
		}
		catch (Exception e)
		{
			// Returns the exception as a Lua error, so a failure inside the component surfaces as
			// a Lua error rather than a crash.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlaySpineEmotion(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			EmotionSpineControl obj = (EmotionSpineControl)ToLua.CheckObject(L, 1, typeof(EmotionSpineControl));
			string arg0 = ToLua.CheckString(L, 2);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.PlaySpineEmotion(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlaySpineOtherEmotion(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			EmotionSpineControl obj = (EmotionSpineControl)ToLua.CheckObject(L, 1, typeof(EmotionSpineControl));
			string arg0 = ToLua.CheckString(L, 2);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.PlaySpineOtherEmotion(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check; the cast throws for a non-Unity value and the catch
			// turns that into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == also treats a destroyed object as equal to null, so a
			// destroyed component compares equal to nil.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			// One boolean was pushed, so one result is reported.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_stayCurve(System.IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil receiver apart from other failures.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);		
			// A nil receiver leaves self null, and the next line then throws, reaching the catch
			// with obj still null.
			EmotionSpineControl self=(EmotionSpineControl)obj;	
			UnityEngine.AnimationCurve arg0=self.stayCurve;
			ToLua.PushObject(L, arg0);
			return 1;
		}
		catch (Exception e)
		{
			// A null obj gets a Lua-style index message; any other failure keeps the exception's
			// own message.
			return LuaDLL.toluaL_exception(L, e,obj==null?"attempt to index stayCurve on a nil value":e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_staySpeedCurve(System.IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);		
			EmotionSpineControl self=(EmotionSpineControl)obj;	
			UnityEngine.AnimationCurve arg0=self.staySpeedCurve;
			ToLua.PushObject(L, arg0);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e,obj==null?"attempt to index staySpeedCurve on a nil value":e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_yScaleCurve(System.IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);		
			EmotionSpineControl self=(EmotionSpineControl)obj;	
			UnityEngine.AnimationCurve arg0=self.yScaleCurve;
			ToLua.PushObject(L, arg0);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e,obj==null?"attempt to index yScaleCurve on a nil value":e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_stayCurve(System.IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);	
			EmotionSpineControl self=(EmotionSpineControl)obj;	
			// Unlike the receiver, the value is type-checked at index 2, so assigning a non-curve
			// fails before the field changes.
			UnityEngine.AnimationCurve arg0=(UnityEngine.AnimationCurve)ToLua.CheckObject(L,2,typeof(UnityEngine.AnimationCurve));
			self.stayCurve=arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e,obj==null?"attempt to index stayCurve on a nil value":e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_staySpeedCurve(System.IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);	
			EmotionSpineControl self=(EmotionSpineControl)obj;	
			UnityEngine.AnimationCurve arg0=(UnityEngine.AnimationCurve)ToLua.CheckObject(L,2,typeof(UnityEngine.AnimationCurve));
			self.staySpeedCurve=arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e,obj==null?"attempt to index staySpeedCurve on a nil value":e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_yScaleCurve(System.IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);	
			EmotionSpineControl self=(EmotionSpineControl)obj;	
			UnityEngine.AnimationCurve arg0=(UnityEngine.AnimationCurve)ToLua.CheckObject(L,2,typeof(UnityEngine.AnimationCurve));
			self.yScaleCurve=arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e,obj==null?"attempt to index yScaleCurve on a nil value":e.Message);
		}
	}
}

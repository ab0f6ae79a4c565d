/*
 * Makes the CameraTransitions.CameraTransition component usable from Lua scripts through the ToLua
 * binding layer. Register opens a class entry for the type, attaches every method and property
 * callback under a Lua-visible name, and then closes the entry. Each callback receives the raw Lua
 * state, reads its arguments from stack positions starting at 1, converts them to .NET values,
 * calls the matching member, pushes any result, and returns how many values it pushed. Every
 * failure inside a callback is caught and handed to LuaDLL.toluaL_exception, so errors surface on
 * the Lua side rather than escaping into native code.
 */
using System;
using LuaInterface;

/// <summary>
/// Static glue with no state of its own: each callback works only on the Lua stack it is given and
/// on the CameraTransition instance found at stack position 1.
/// </summary>
public class CameraTransitions_CameraTransitionWrap
{
	/// <summary>
	/// Must run before any Lua script touches the type; every RegFunction and RegVar call attaches
	/// to the class opened by BeginClass, so they have to sit between BeginClass and EndClass, with
	/// MonoBehaviour named as the base type.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(CameraTransitions.CameraTransition), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("ResetAdvancedOptions", ResetAdvancedOptions);
		L.RegFunction("DoTransition", DoTransition);
		L.RegFunction("CheckTransition", CheckTransition);
		L.RegFunction("SetSortingOrder", SetSortingOrder);
		L.RegFunction("CreateSquareMeshWithPivot", CreateSquareMeshWithPivot);
		// Binding the __eq metamethod lets Lua's == operator on two wrapped instances go through
		// op_Equality below instead of comparing userdata identity.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter with a setter callback, so reading and assigning the field
		// from Lua both route through this class.
		L.RegVar("transitionStartEvent", get_transitionStartEvent, set_transitionStartEvent);
		L.RegVar("transitionProgressEvent", get_transitionProgressEvent, set_transitionProgressEvent);
		L.RegVar("transitionEndEvent", get_transitionEndEvent, set_transitionEndEvent);
		L.RegVar("Transition", get_Transition, set_Transition);
		L.RegVar("Progress", get_Progress, set_Progress);
		L.RegVar("FromCamera", get_FromCamera, set_FromCamera);
		L.RegVar("ToCamera", get_ToCamera, set_ToCamera);
		L.RegVar("Time", get_Time, set_Time);
		// A null setter makes IsRunning read-only from Lua; only get_IsRunning is bound.
		L.RegVar("IsRunning", get_IsRunning, null);
		L.RegVar("ProgressMode", get_ProgressMode, set_ProgressMode);
		L.RegVar("RenderTextureMode", get_RenderTextureMode, set_RenderTextureMode);
		L.RegVar("RenderTextureSize", get_RenderTextureSize, set_RenderTextureSize);
		L.RegVar("RenderTextureDepth", get_RenderTextureDepth, set_RenderTextureDepth);
		L.RegVar("RenderTextureHDR", get_RenderTextureHDR, set_RenderTextureHDR);
		L.RegVar("RenderTextureUpdateMode", get_RenderTextureUpdateMode, set_RenderTextureUpdateMode);
		L.RegVar("InvertRenderTexture", get_InvertRenderTexture, set_InvertRenderTexture);
		L.EndClass();
	}
	
	/// <summary>
	/// The attribute marks the static method as callable from native code, which Lua needs in order
	/// to call into managed code on ahead-of-time compiled platforms.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ResetAdvancedOptions(IntPtr L)
	{
		try
		{
			// Exactly one argument is accepted: the instance itself, at position 1, as passed by
			// Lua's colon call syntax.
			ToLua.CheckArgsCount(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)ToLua.CheckObject(L, 1, typeof(CameraTransitions.CameraTransition));
			obj.ResetAdvancedOptions();
			// Returning 0 tells Lua the call produced no results.
			return 0;
		}
		catch (Exception e)
		{
			// The exception becomes a Lua error; passing null leaves the message to
			// toluaL_exception.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DoTransition(IntPtr L)
	{
		try
		{
			// The total number of values on the stack, which includes the instance, is used to
			// size the trailing params array.
			int count = LuaDLL.lua_gettop(L);
			// Overload resolution by type: the form with explicit ease type and ease mode is tried
			// first, because the shorter form's params tail is typed object and could otherwise
			// claim the ease arguments as extra params values. Positions 1 to 7 must match the
			// listed types, and everything from position 8 onward is checked as object.
			if (TypeChecker.CheckTypes(L, 1, typeof(CameraTransitions.CameraTransition), typeof(CameraTransitions.CameraTransitionEffects), typeof(UnityEngine.Camera), typeof(UnityEngine.Camera), typeof(float), typeof(CameraTransitions.EaseType), typeof(CameraTransitions.EaseMode)) && TypeChecker.CheckParamsType(L, typeof(object), 8, count - 7))
			{
				CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)ToLua.ToObject(L, 1);
				CameraTransitions.CameraTransitionEffects arg0 = (CameraTransitions.CameraTransitionEffects)ToLua.ToObject(L, 2);
				UnityEngine.Camera arg1 = (UnityEngine.Camera)ToLua.ToObject(L, 3);
				UnityEngine.Camera arg2 = (UnityEngine.Camera)ToLua.ToObject(L, 4);
				// lua_tonumber yields a double, which is narrowed to float for the duration
				// argument.
				float arg3 = (float)LuaDLL.lua_tonumber(L, 5);
				CameraTransitions.EaseType arg4 = (CameraTransitions.EaseType)ToLua.ToObject(L, 6);
				CameraTransitions.EaseMode arg5 = (CameraTransitions.EaseMode)ToLua.ToObject(L, 7);
				// Collects count - 7 values starting at position 8; for example, 9 values on the
				// stack give a two-element array, and exactly 7 values give an empty one.
				object[] objs2 = ToLua.ToParamsObject(L, 8, count - 7);
				obj.DoTransition(arg0, arg1, arg2, arg3, arg4, arg5, objs2);
				return 0;
			}
			else if (TypeChecker.CheckTypes(L, 1, typeof(CameraTransitions.CameraTransition), typeof(CameraTransitions.CameraTransitionEffects), typeof(UnityEngine.Camera), typeof(UnityEngine.Camera), typeof(float)) && TypeChecker.CheckParamsType(L, typeof(object), 6, count - 5))
			{
				CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)ToLua.ToObject(L, 1);
				CameraTransitions.CameraTransitionEffects arg0 = (CameraTransitions.CameraTransitionEffects)ToLua.ToObject(L, 2);
				UnityEngine.Camera arg1 = (UnityEngine.Camera)ToLua.ToObject(L, 3);
				UnityEngine.Camera arg2 = (UnityEngine.Camera)ToLua.ToObject(L, 4);
				float arg3 = (float)LuaDLL.lua_tonumber(L, 5);
				// With 5 values on the stack the tail is empty; with 6 it holds the single value
				// at position 6.
				object[] objs2 = ToLua.ToParamsObject(L, 6, count - 5);
				obj.DoTransition(arg0, arg1, arg2, arg3, objs2);
				return 0;
			}
			// Reached only when neither argument shape matched, and raises a Lua error naming the
			// method.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: CameraTransitions.CameraTransition.DoTransition");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CheckTransition(IntPtr L)
	{
		try
		{
			// Requires the instance plus one effect value; CheckObject raises an error if either
			// has the wrong type.
			ToLua.CheckArgsCount(L, 2);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)ToLua.CheckObject(L, 1, typeof(CameraTransitions.CameraTransition));
			CameraTransitions.CameraTransitionEffects arg0 = (CameraTransitions.CameraTransitionEffects)ToLua.CheckObject(L, 2, typeof(CameraTransitions.CameraTransitionEffects));
			bool o = obj.CheckTransition(arg0);
			// The bool is pushed as a Lua boolean, and returning 1 reports that one result is on
			// the stack.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetSortingOrder(IntPtr L)
	{
		try
		{
			// Takes the instance, a string and a number, in that order.
			ToLua.CheckArgsCount(L, 3);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)ToLua.CheckObject(L, 1, typeof(CameraTransitions.CameraTransition));
			string arg0 = ToLua.CheckString(L, 2);
			// The Lua number arrives as a double and the C# cast to int truncates toward zero, so
			// 2.7 becomes 2 and -2.7 becomes -2.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.SetSortingOrder(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CreateSquareMeshWithPivot(IntPtr L)
	{
		try
		{
			// Static method: there is no instance on the stack, so all six floats are read from
			// positions 1 through 6.
			ToLua.CheckArgsCount(L, 6);
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 1);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaDLL.luaL_checknumber(L, 4);
			float arg4 = (float)LuaDLL.luaL_checknumber(L, 5);
			float arg5 = (float)LuaDLL.luaL_checknumber(L, 6);
			UnityEngine.Mesh o = CameraTransitions.CameraTransition.CreateSquareMeshWithPivot(arg0, arg1, arg2, arg3, arg4, arg5);
			// The created Mesh is pushed back as a wrapped object, making it the single return
			// value.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			// Both operands are fetched with ToObject rather than a checked read, so any values
			// reach the casts below.
			ToLua.CheckArgsCount(L, 2);
			// A non-Unity value on either side makes this cast throw, and the catch turns that
			// into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Both operands are typed as UnityEngine.Object, so this uses Unity's overloaded
			// equality, under which a destroyed object compares equal to null.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_transitionStartEvent(IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil instance apart from a failure
		// inside the property itself.
		object o = null;
		
		try
		{
			// No type check is made here; a nil at position 1 gives null, the cast passes, and the
			// member access then throws, which the catch reports as indexing a nil value.
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// The delegate is pushed as stored, including when no handler has been set.
			System.Action<CameraTransitions.CameraTransitionEffects> ret = obj.transitionStartEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index transitionStartEvent on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_transitionProgressEvent(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// This event's delegate carries the effect and a float, unlike the start and end
			// events, which carry only the effect.
			System.Action<CameraTransitions.CameraTransitionEffects,float> ret = obj.transitionProgressEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index transitionProgressEvent on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_transitionEndEvent(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Same pattern as the start event getter; only the field read differs.
			System.Action<CameraTransitions.CameraTransitionEffects> ret = obj.transitionEndEvent;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index transitionEndEvent on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Transition(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// The current effect value is pushed as a wrapped object.
			CameraTransitions.CameraTransitionEffects ret = obj.Transition;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index Transition on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Progress(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			float ret = obj.Progress;
			// The float property is widened to a Lua number, which is a double.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index Progress on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_FromCamera(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// The camera is pushed as a wrapped Unity object.
			UnityEngine.Camera ret = obj.FromCamera;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index FromCamera on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ToCamera(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Mirrors get_FromCamera for the destination camera.
			UnityEngine.Camera ret = obj.ToCamera;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index ToCamera on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Time(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Reads the component's own Time property, not Unity's global time.
			float ret = obj.Time;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index Time on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsRunning(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Only a getter exists for this value, in line with the null setter given in Register.
			bool ret = obj.IsRunning;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index IsRunning on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ProgressMode(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Nested enum values are pushed through ToLua.Push rather than as plain numbers.
			CameraTransitions.CameraTransition.ProgressModes ret = obj.ProgressMode;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index ProgressMode on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RenderTextureMode(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// The same enum-push pattern is used for each render texture setting below.
			CameraTransitions.CameraTransition.RenderTextureModes ret = obj.RenderTextureMode;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index RenderTextureMode on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RenderTextureSize(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Pushes the RenderTextureSizes enum value.
			CameraTransitions.CameraTransition.RenderTextureSizes ret = obj.RenderTextureSize;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index RenderTextureSize on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RenderTextureDepth(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Pushes the RenderTextureDepths enum value.
			CameraTransitions.CameraTransition.RenderTextureDepths ret = obj.RenderTextureDepth;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index RenderTextureDepth on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RenderTextureHDR(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Pushes the RenderTextureHDRModes enum value.
			CameraTransitions.CameraTransition.RenderTextureHDRModes ret = obj.RenderTextureHDR;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index RenderTextureHDR on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RenderTextureUpdateMode(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Pushes the RenderTextureUpdateModes enum value.
			CameraTransitions.CameraTransition.RenderTextureUpdateModes ret = obj.RenderTextureUpdateMode;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index RenderTextureUpdateMode on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_InvertRenderTexture(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// A plain bool, so it is pushed directly as a Lua boolean.
			bool ret = obj.InvertRenderTexture;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index InvertRenderTexture on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_transitionStartEvent(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			System.Action<CameraTransitions.CameraTransitionEffects> arg0 = null;
			// The setter accepts two shapes: a plain Lua function, which is wrapped into a
			// delegate, or a value that must already be a delegate of the exact type.
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);
			
			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				// A non-function value must pass CheckObject against the delegate type, or a Lua
				// error is raised.
				arg0 = (System.Action<CameraTransitions.CameraTransitionEffects>)ToLua.CheckObject(L, 2, typeof(System.Action<CameraTransitions.CameraTransitionEffects>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// DelegateFactory wraps the Lua function so C# can invoke it; the as-cast gives
				// null if the result is not of this delegate type.
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<CameraTransitions.CameraTransitionEffects>), func) as System.Action<CameraTransitions.CameraTransitionEffects>;
			}
			
			// Plain assignment replaces any handler already stored instead of adding to it.
			obj.transitionStartEvent = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index transitionStartEvent on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_transitionProgressEvent(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			System.Action<CameraTransitions.CameraTransitionEffects,float> arg0 = null;
			// Same two-shape handling as set_transitionStartEvent, with the two-argument delegate
			// type.
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);
			
			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<CameraTransitions.CameraTransitionEffects,float>)ToLua.CheckObject(L, 2, typeof(System.Action<CameraTransitions.CameraTransitionEffects,float>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// The wrapper built here receives the effect and the float progress value when
				// invoked.
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<CameraTransitions.CameraTransitionEffects,float>), func) as System.Action<CameraTransitions.CameraTransitionEffects,float>;
			}
			
			// Replaces, rather than combines with, the existing progress handler.
			obj.transitionProgressEvent = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index transitionProgressEvent on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_transitionEndEvent(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			System.Action<CameraTransitions.CameraTransitionEffects> arg0 = null;
			// Same two-shape handling as the other event setters.
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);
			
			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (System.Action<CameraTransitions.CameraTransitionEffects>)ToLua.CheckObject(L, 2, typeof(System.Action<CameraTransitions.CameraTransitionEffects>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<CameraTransitions.CameraTransitionEffects>), func) as System.Action<CameraTransitions.CameraTransitionEffects>;
			}
			
			// Replaces any existing end handler.
			obj.transitionEndEvent = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index transitionEndEvent on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Transition(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// CheckObject rejects a value that is not a CameraTransitionEffects before it is
			// assigned.
			CameraTransitions.CameraTransitionEffects arg0 = (CameraTransitions.CameraTransitionEffects)ToLua.CheckObject(L, 2, typeof(CameraTransitions.CameraTransitionEffects));
			obj.Transition = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index Transition on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Progress(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// luaL_checknumber raises a Lua error when position 2 is not a number, so the property
			// is left unchanged.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.Progress = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index Progress on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_FromCamera(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// CheckUnityObject is the Unity-specific check, used here for the source camera.
			UnityEngine.Camera arg0 = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Camera));
			obj.FromCamera = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index FromCamera on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ToCamera(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Same check as set_FromCamera, for the destination camera.
			UnityEngine.Camera arg0 = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Camera));
			obj.ToCamera = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index ToCamera on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Time(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Accepts any Lua number, narrowed from double to float.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.Time = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index Time on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ProgressMode(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// The value at position 2 must be a ProgressModes enum value, or CheckObject raises an
			// error.
			CameraTransitions.CameraTransition.ProgressModes arg0 = (CameraTransitions.CameraTransition.ProgressModes)ToLua.CheckObject(L, 2, typeof(CameraTransitions.CameraTransition.ProgressModes));
			obj.ProgressMode = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index ProgressMode on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_RenderTextureMode(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// The remaining enum setters each validate against their own nested enum type before
			// assigning.
			CameraTransitions.CameraTransition.RenderTextureModes arg0 = (CameraTransitions.CameraTransition.RenderTextureModes)ToLua.CheckObject(L, 2, typeof(CameraTransitions.CameraTransition.RenderTextureModes));
			obj.RenderTextureMode = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index RenderTextureMode on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_RenderTextureSize(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Validated against RenderTextureSizes.
			CameraTransitions.CameraTransition.RenderTextureSizes arg0 = (CameraTransitions.CameraTransition.RenderTextureSizes)ToLua.CheckObject(L, 2, typeof(CameraTransitions.CameraTransition.RenderTextureSizes));
			obj.RenderTextureSize = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index RenderTextureSize on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_RenderTextureDepth(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Validated against RenderTextureDepths.
			CameraTransitions.CameraTransition.RenderTextureDepths arg0 = (CameraTransitions.CameraTransition.RenderTextureDepths)ToLua.CheckObject(L, 2, typeof(CameraTransitions.CameraTransition.RenderTextureDepths));
			obj.RenderTextureDepth = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index RenderTextureDepth on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_RenderTextureHDR(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Validated against RenderTextureHDRModes.
			CameraTransitions.CameraTransition.RenderTextureHDRModes arg0 = (CameraTransitions.CameraTransition.RenderTextureHDRModes)ToLua.CheckObject(L, 2, typeof(CameraTransitions.CameraTransition.RenderTextureHDRModes));
			obj.RenderTextureHDR = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index RenderTextureHDR on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_RenderTextureUpdateMode(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// Validated against RenderTextureUpdateModes.
			CameraTransitions.CameraTransition.RenderTextureUpdateModes arg0 = (CameraTransitions.CameraTransition.RenderTextureUpdateModes)ToLua.CheckObject(L, 2, typeof(CameraTransitions.CameraTransition.RenderTextureUpdateModes));
			obj.RenderTextureUpdateMode = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index RenderTextureUpdateMode on a nil value" : e.Message);
		}
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_InvertRenderTexture(IntPtr L)
	{
		object o = null;
		
		try
		{
			o = ToLua.ToObject(L, 1);
			CameraTransitions.CameraTransition obj = (CameraTransitions.CameraTransition)o;
			// luaL_checkboolean requires a boolean at position 2 and raises a Lua error for any
			// other type.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.InvertRenderTexture = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null? "attempt to index InvertRenderTexture on a nil value" : e.Message);
		}
	}
}

/// <summary>
/// Exposes GhostController components to Lua as a class derived from MonoBehaviour, with six
/// readable and writable properties and Unity-aware equality. Register binds each property name to
/// a getter and setter pair. Each getter reads the instance from stack slot 1 and pushes the field
/// converted to a Lua value. Each setter reads the new value from slot 2, converting it according
/// to the field's type. Errors reach Lua through toluaL_exception; when the receiver is nil, the
/// error text names the property.
/// </summary>
public class GhostControllerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GhostController), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each property name is bound to a getter and a setter, so Lua code can both read the
		// field and assign it.
		L.RegVar("interval", new LuaInterface.LuaCSFunction(get_interval), new LuaInterface.LuaCSFunction(set_interval));
		L.RegVar("maxGhost", new LuaInterface.LuaCSFunction(get_maxGhost), new LuaInterface.LuaCSFunction(set_maxGhost));
		L.RegVar("Target", new LuaInterface.LuaCSFunction(get_Target), new LuaInterface.LuaCSFunction(set_Target));
		L.RegVar("renderMaterial", new LuaInterface.LuaCSFunction(get_renderMaterial), new LuaInterface.LuaCSFunction(set_renderMaterial));
		L.RegVar("GhostColor", new LuaInterface.LuaCSFunction(get_GhostColor), new LuaInterface.LuaCSFunction(set_GhostColor));
		L.RegVar("SourceCamera", new LuaInterface.LuaCSFunction(get_SourceCamera), new LuaInterface.LuaCSFunction(set_SourceCamera));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			// Two operands are expected: the left and right sides of the Lua == expression.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's == treats a destroyed component as equal to null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_interval(System.IntPtr L)
	{
		// o is kept outside the try so that the catch can choose the nil-receiver message.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GhostController obj = (GhostController)o;
			float ret = obj.interval;
			// A float field is pushed as a Lua number.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index interval on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_maxGhost(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GhostController obj = (GhostController)o;
			int ret = obj.maxGhost;
			// An int field is pushed with lua_pushinteger, so Lua receives a whole number.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxGhost on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Target(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GhostController obj = (GhostController)o;
			UnityEngine.GameObject ret = obj.Target;
			// Unity objects are pushed through ToLua.Push, which hands Lua a reference to the
			// object.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Target on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_renderMaterial(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GhostController obj = (GhostController)o;
			UnityEngine.Material ret = obj.renderMaterial;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index renderMaterial on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GhostColor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GhostController obj = (GhostController)o;
			UnityEngine.Color ret = obj.GhostColor;
			// ret is a copy of the Color struct, so changes made in Lua to the pushed value only
			// affect the component when they are assigned back through set_GhostColor.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GhostColor on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SourceCamera(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GhostController obj = (GhostController)o;
			UnityEngine.Camera ret = obj.SourceCamera;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SourceCamera on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_interval(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GhostController obj = (GhostController)o;
			// The Lua number arrives as a double and is narrowed to float, so precision beyond
			// float range is lost.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.interval = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index interval on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_maxGhost(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GhostController obj = (GhostController)o;
			// The cast truncates, so assigning 4.6 from Lua stores 4, and -1.5 stores -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.maxGhost = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index maxGhost on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Target(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GhostController obj = (GhostController)o;
			// CheckUnityObject verifies that slot 2 holds a GameObject before the assignment
			// happens.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.Target = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Target on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_renderMaterial(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GhostController obj = (GhostController)o;
			UnityEngine.Material arg0 = (UnityEngine.Material)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Material));
			obj.renderMaterial = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index renderMaterial on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_GhostColor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GhostController obj = (GhostController)o;
			// The colour is read with ToColor, with no separate Check call as the object-typed
			// setters use.
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
			obj.GhostColor = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GhostColor on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SourceCamera(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GhostController obj = (GhostController)o;
			// The value must be a Camera, or CheckUnityObject raises before the field is changed.
			UnityEngine.Camera arg0 = (UnityEngine.Camera)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Camera));
			obj.SourceCamera = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SourceCamera on a nil value" : e.Message);
		}
	}
}

/*
 * Exposes the AdventureMap component to Lua through the ToLua binding layer, so scripts can call
 * its methods and read or replace its renderer, text and transform fields. Register runs once
 * against a LuaState and maps each Lua-visible name to a static callback below. Each callback
 * reads its arguments from the Lua stack by index, with the component at index 1 and any value at
 * index 2. It calls into the component, pushes any result, and returns how many values it pushed.
 * Any exception is caught and turned into a Lua error, so failures do not cross the native
 * boundary as managed exceptions.
 */
using System;
using LuaInterface;

public class AdventureMapWrap
{
	/// <summary>
	/// Must run between the state's own setup and any script use of AdventureMap. Naming
	/// MonoBehaviour as the base type lets Lua lookups that miss here fall through to the inherited
	/// Unity members.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(AdventureMap), typeof(UnityEngine.MonoBehaviour), null);
		// Each RegFunction entry becomes a method callable from Lua. Scripts use colon syntax
		// (map:SetSprite(name)), so the component arrives as argument 1.
		L.RegFunction("SetSprite", new LuaCSFunction(AdventureMapWrap.SetSprite));
		L.RegFunction("SetEffectActive", new LuaCSFunction(AdventureMapWrap.SetEffectActive));
		L.RegFunction("SetActivityActive", new LuaCSFunction(AdventureMapWrap.SetActivityActive));
		L.RegFunction("SetColor", new LuaCSFunction(AdventureMapWrap.SetColor));
		L.RegFunction("GetColor", new LuaCSFunction(AdventureMapWrap.GetColor));
		L.RegFunction("SetText", new LuaCSFunction(AdventureMapWrap.SetText));
		L.RegFunction("SetStateText", new LuaCSFunction(AdventureMapWrap.SetStateText));
		L.RegFunction("SetCenterPosition", new LuaCSFunction(AdventureMapWrap.SetCenterPosition));
		// Lua's __eq metamethod, so a == b in script compares the wrapped components rather than
		// the Lua userdata handles.
		L.RegFunction("__eq", new LuaCSFunction(AdventureMapWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar pairs a getter and a setter under one field name, so both map.sr and map.sr = x
		// in Lua route to the callbacks below.
		L.RegVar("sr", new LuaCSFunction(AdventureMapWrap.get_sr), new LuaCSFunction(AdventureMapWrap.set_sr));
		L.RegVar("textMesh", new LuaCSFunction(AdventureMapWrap.get_textMesh), new LuaCSFunction(AdventureMapWrap.set_textMesh));
		L.RegVar("New", new LuaCSFunction(AdventureMapWrap.get_New), new LuaCSFunction(AdventureMapWrap.set_New));
		L.RegVar("Clean", new LuaCSFunction(AdventureMapWrap.get_Clean), new LuaCSFunction(AdventureMapWrap.set_Clean));
		L.RegVar("NameBg", new LuaCSFunction(AdventureMapWrap.get_NameBg), new LuaCSFunction(AdventureMapWrap.set_NameBg));
		L.RegVar("Effect", new LuaCSFunction(AdventureMapWrap.get_Effect), new LuaCSFunction(AdventureMapWrap.set_Effect));
		L.RegVar("Activity", new LuaCSFunction(AdventureMapWrap.get_Activity), new LuaCSFunction(AdventureMapWrap.set_Activity));
		L.EndClass();
	}

	/// <summary>
	/// Marks the static method as callable from native code, which ahead-of-time compiled platforms
	/// need for Lua to invoke it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetSprite(IntPtr L)
	{
		int result;
		try
		{
			// Requires exactly two arguments, the component plus the sprite name; a plain dot call
			// without the component fails this check.
			ToLua.CheckArgsCount(L, 2);
			// Throws if argument 1 is not an AdventureMap, and the catch below reports that as a
			// Lua error.
			AdventureMap adventureMap = (AdventureMap)ToLua.CheckObject(L, 1, typeof(AdventureMap));
			string p = ToLua.CheckString(L, 2);
			adventureMap.SetSprite(p);
			// Zero means nothing was pushed, so the Lua call returns no values.
			result = 0;
		}
		catch (Exception e)
		{
			// Converts the managed exception into a Lua error; the returned value is what the
			// callback hands back to Lua.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetEffectActive(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AdventureMap adventureMap = (AdventureMap)ToLua.CheckObject(L, 1, typeof(AdventureMap));
			// Only a Lua boolean passes this check; nil or a number raises an error instead of
			// being treated as false.
			bool b = LuaDLL.luaL_checkboolean(L, 2);
			adventureMap.SetEffectActive(b);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetActivityActive(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AdventureMap adventureMap = (AdventureMap)ToLua.CheckObject(L, 1, typeof(AdventureMap));
			bool b = LuaDLL.luaL_checkboolean(L, 2);
			adventureMap.SetActivityActive(b);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetColor(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AdventureMap adventureMap = (AdventureMap)ToLua.CheckObject(L, 1, typeof(AdventureMap));
			// Reads argument 2 with ToColor rather than a Check call, so this wrapper applies no
			// type check of its own to the colour value.
			UnityEngine.Color c = ToLua.ToColor(L, 2);
			adventureMap.SetColor(c);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetColor(IntPtr L)
	{
		int result;
		try
		{
			// Only the component is expected; any extra argument fails this check.
			ToLua.CheckArgsCount(L, 1);
			AdventureMap adventureMap = (AdventureMap)ToLua.CheckObject(L, 1, typeof(AdventureMap));
			UnityEngine.Color color = adventureMap.GetColor();
			ToLua.Push(L, color);
			// One value, the pushed colour, is returned to the Lua caller.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetText(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AdventureMap adventureMap = (AdventureMap)ToLua.CheckObject(L, 1, typeof(AdventureMap));
			string p = ToLua.CheckString(L, 2);
			adventureMap.SetText(p);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetStateText(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AdventureMap adventureMap = (AdventureMap)ToLua.CheckObject(L, 1, typeof(AdventureMap));
			// Lua passes numbers as doubles, and the cast truncates toward zero, so 2.7 arrives as
			// 2 and -1.5 as -1.
			int num = (int)LuaDLL.luaL_checknumber(L, 2);
			adventureMap.SetStateText(num);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetCenterPosition(IntPtr L)
	{
		int result;
		try
		{
			// SetCenterPosition takes no value, so the count of one covers only the component.
			ToLua.CheckArgsCount(L, 1);
			AdventureMap adventureMap = (AdventureMap)ToLua.CheckObject(L, 1, typeof(AdventureMap));
			adventureMap.SetCenterPosition();
			result = 0;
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
			// ToObject does no type check, and a nil argument becomes null. Comparing through
			// UnityEngine.Object picks Unity's overloaded ==, which also treats a destroyed object
			// as equal to null.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = obj == obj2;
			// Pushes the comparison result, so two nil operands or a nil and a destroyed component
			// yield true.
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_sr(IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil receiver apart from other failures.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// A null obj casts to null without error, and the field read on the next line then
			// throws. A non-AdventureMap object throws InvalidCastException here instead.
			AdventureMap adventureMap = (AdventureMap)obj;
			UnityEngine.SpriteRenderer spriteRenderer = adventureMap.sr;
			ToLua.Push(L, spriteRenderer);
			result = 1;
		}
		catch (Exception e)
		{
			// When the receiver was nil, the error reads like Lua's own index error. Otherwise the
			// exception's message is passed through.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index sr on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textMesh(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdventureMap adventureMap = (AdventureMap)obj;
			// Same pattern as get_sr, but the field is a TextMeshPro component from the TMPro
			// package.
			TMPro.TextMeshPro textMeshPro = adventureMap.textMesh;
			ToLua.Push(L, textMeshPro);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textMesh on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_New(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdventureMap adventureMap = (AdventureMap)obj;
			// Reads the component's field named New; it holds a SpriteRenderer and has no link to
			// object construction.
			UnityEngine.SpriteRenderer spriteRenderer = adventureMap.New;
			ToLua.Push(L, spriteRenderer);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index New on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Clean(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdventureMap adventureMap = (AdventureMap)obj;
			UnityEngine.SpriteRenderer clean = adventureMap.Clean;
			ToLua.Push(L, clean);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Clean on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NameBg(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdventureMap adventureMap = (AdventureMap)obj;
			UnityEngine.SpriteRenderer nameBg = adventureMap.NameBg;
			ToLua.Push(L, nameBg);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index NameBg on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Effect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdventureMap adventureMap = (AdventureMap)obj;
			// Effect and Activity hold Transforms rather than renderers, so Lua receives the
			// Transform userdata.
			UnityEngine.Transform effect = adventureMap.Effect;
			ToLua.Push(L, effect);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Effect on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Activity(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdventureMap adventureMap = (AdventureMap)obj;
			UnityEngine.Transform activity = adventureMap.Activity;
			ToLua.Push(L, activity);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Activity on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_sr(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// The receiver is fetched without a type check, as in the getters, so a nil or
			// wrong-typed receiver surfaces through the catch below.
			obj = ToLua.ToObject(L, 1);
			AdventureMap adventureMap = (AdventureMap)obj;
			// Unlike the receiver, the new value is type-checked, and a value of the wrong type
			// raises a Lua error before the field changes.
			UnityEngine.SpriteRenderer spriteRenderer = (UnityEngine.SpriteRenderer)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.SpriteRenderer));
			adventureMap.sr = spriteRenderer;
			// Setters return zero, so the assignment in Lua yields no value.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index sr on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textMesh(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdventureMap adventureMap = (AdventureMap)obj;
			// Requires a TMPro.TextMeshPro; a UI text component of another type fails this check.
			TMPro.TextMeshPro textMeshPro = (TMPro.TextMeshPro)ToLua.CheckUnityObject(L, 2, typeof(TMPro.TextMeshPro));
			adventureMap.textMesh = textMeshPro;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textMesh on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_New(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdventureMap adventureMap = (AdventureMap)obj;
			// The value at index 2 must be a SpriteRenderer, matching the type returned by
			// get_New.
			UnityEngine.SpriteRenderer spriteRenderer = (UnityEngine.SpriteRenderer)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.SpriteRenderer));
			adventureMap.New = spriteRenderer;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index New on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Clean(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdventureMap adventureMap = (AdventureMap)obj;
			// Same check as set_New; the Clean field is replaced only after the value passes it.
			UnityEngine.SpriteRenderer spriteRenderer = (UnityEngine.SpriteRenderer)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.SpriteRenderer));
			adventureMap.Clean = spriteRenderer;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Clean on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_NameBg(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdventureMap adventureMap = (AdventureMap)obj;
			// NameBg follows the same setter pattern; a wrong-typed value leaves the existing
			// renderer in place.
			UnityEngine.SpriteRenderer spriteRenderer = (UnityEngine.SpriteRenderer)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.SpriteRenderer));
			adventureMap.NameBg = spriteRenderer;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index NameBg on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Effect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdventureMap adventureMap = (AdventureMap)obj;
			// Requires a Transform, so passing a GameObject from Lua fails here rather than being
			// converted to its transform.
			UnityEngine.Transform transform = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			adventureMap.Effect = transform;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Effect on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Activity(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AdventureMap adventureMap = (AdventureMap)obj;
			UnityEngine.Transform transform = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			// The assignment comes only after both stack reads succeed, so a failed check leaves
			// Activity unchanged.
			adventureMap.Activity = transform;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Activity on a nil value" : e.Message);
		}
		return result;
	}
}

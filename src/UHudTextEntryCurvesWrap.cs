/*
 * Exposes the UHudTextEntryCurves component to Lua through the ToLua binding library. Register
 * declares the class with MonoBehaviour as its base and binds seven methods, the __eq and
 * __tostring metamethods, and twenty-nine fields as getter/setter pairs. It must run against a
 * LuaState before Lua code can use any of these names. Every callback reads its arguments from the
 * Lua stack, with the component at index 1, then calls or reads the component, pushes any result
 * and returns the count of pushed values. Every callback catches any exception and hands it to
 * toluaL_exception, so no managed exception crosses back into native Lua code.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static callbacks and no instance state, so the callbacks share nothing except the Lua
/// state passed to each one.
/// </summary>
public class UHudTextEntryCurvesWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call below sits between BeginClass and EndClass, so each one
	/// attaches to the class table opened here; moving a registration outside that pair would
	/// detach it from UHudTextEntryCurves.
	/// </summary>
	public static void Register(LuaState L)
	{
		// MonoBehaviour is given as the base type, so Lua treats UHudTextEntryCurves as derived
		// from it.
		L.BeginClass(typeof(UHudTextEntryCurves), typeof(UnityEngine.MonoBehaviour), null);
		// The Lua-visible names repeat the C# names exactly, including the lower-case setObjActive
		// and setObjSiblingIndex and the SetCurveKayframe spelling, so Lua scripts must use them
		// as written here.
		L.RegFunction("SetType", new LuaCSFunction(UHudTextEntryCurvesWrap.SetType));
		L.RegFunction("SetCustomImage", new LuaCSFunction(UHudTextEntryCurvesWrap.SetCustomImage));
		L.RegFunction("SetCustomText", new LuaCSFunction(UHudTextEntryCurvesWrap.SetCustomText));
		L.RegFunction("setObjActive", new LuaCSFunction(UHudTextEntryCurvesWrap.setObjActive));
		L.RegFunction("setObjSiblingIndex", new LuaCSFunction(UHudTextEntryCurvesWrap.setObjSiblingIndex));
		L.RegFunction("GetEndTime", new LuaCSFunction(UHudTextEntryCurvesWrap.GetEndTime));
		L.RegFunction("SetCurveKayframe", new LuaCSFunction(UHudTextEntryCurvesWrap.SetCurveKayframe));
		// Maps Lua's == on two of these values to op_Equality; Lua only consults __eq when both
		// operands are userdata (or both tables), so a comparison with nil never reaches this
		// function.
		L.RegFunction("__eq", new LuaCSFunction(UHudTextEntryCurvesWrap.op_Equality));
		// __tostring reuses the shared ToLua.op_ToString instead of a class-specific function.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter under the field's name: reading entry.image in
		// Lua calls get_image, and assigning entry.image = x calls set_image.
		L.RegVar("image", new LuaCSFunction(UHudTextEntryCurvesWrap.get_image), new LuaCSFunction(UHudTextEntryCurvesWrap.set_image));
		L.RegVar("LayoutRoot", new LuaCSFunction(UHudTextEntryCurvesWrap.get_LayoutRoot), new LuaCSFunction(UHudTextEntryCurvesWrap.set_LayoutRoot));
		L.RegVar("obj", new LuaCSFunction(UHudTextEntryCurvesWrap.get_obj), new LuaCSFunction(UHudTextEntryCurvesWrap.set_obj));
		L.RegVar("textParent", new LuaCSFunction(UHudTextEntryCurvesWrap.get_textParent), new LuaCSFunction(UHudTextEntryCurvesWrap.set_textParent));
		L.RegVar("HudTextPath", new LuaCSFunction(UHudTextEntryCurvesWrap.get_HudTextPath), new LuaCSFunction(UHudTextEntryCurvesWrap.set_HudTextPath));
		// These four curves and curvesCrite hold AnimationCurve, which is not a
		// UnityEngine.Object, so their accessors use PushObject and CheckObject rather than the
		// Unity-object calls used for image, LayoutRoot, obj and textParent.
		L.RegVar("offsetCurveX", new LuaCSFunction(UHudTextEntryCurvesWrap.get_offsetCurveX), new LuaCSFunction(UHudTextEntryCurvesWrap.set_offsetCurveX));
		L.RegVar("offsetCurveY", new LuaCSFunction(UHudTextEntryCurvesWrap.get_offsetCurveY), new LuaCSFunction(UHudTextEntryCurvesWrap.set_offsetCurveY));
		L.RegVar("alphaCurve", new LuaCSFunction(UHudTextEntryCurvesWrap.get_alphaCurve), new LuaCSFunction(UHudTextEntryCurvesWrap.set_alphaCurve));
		L.RegVar("scaleCurve", new LuaCSFunction(UHudTextEntryCurvesWrap.get_scaleCurve), new LuaCSFunction(UHudTextEntryCurvesWrap.set_scaleCurve));
		L.RegVar("curvesCrite", new LuaCSFunction(UHudTextEntryCurvesWrap.get_curvesCrite), new LuaCSFunction(UHudTextEntryCurvesWrap.set_curvesCrite));
		L.RegVar("onDelete", new LuaCSFunction(UHudTextEntryCurvesWrap.get_onDelete), new LuaCSFunction(UHudTextEntryCurvesWrap.set_onDelete));
		L.RegVar("starttime", new LuaCSFunction(UHudTextEntryCurvesWrap.get_starttime), new LuaCSFunction(UHudTextEntryCurvesWrap.set_starttime));
		L.RegVar("speed", new LuaCSFunction(UHudTextEntryCurvesWrap.get_speed), new LuaCSFunction(UHudTextEntryCurvesWrap.set_speed));
		L.RegVar("xRatio", new LuaCSFunction(UHudTextEntryCurvesWrap.get_xRatio), new LuaCSFunction(UHudTextEntryCurvesWrap.set_xRatio));
		L.RegVar("yRatio", new LuaCSFunction(UHudTextEntryCurvesWrap.get_yRatio), new LuaCSFunction(UHudTextEntryCurvesWrap.set_yRatio));
		L.RegVar("scaleRatio", new LuaCSFunction(UHudTextEntryCurvesWrap.get_scaleRatio), new LuaCSFunction(UHudTextEntryCurvesWrap.set_scaleRatio));
		L.RegVar("alphaRatio", new LuaCSFunction(UHudTextEntryCurvesWrap.get_alphaRatio), new LuaCSFunction(UHudTextEntryCurvesWrap.set_alphaRatio));
		L.RegVar("canDestroy", new LuaCSFunction(UHudTextEntryCurvesWrap.get_canDestroy), new LuaCSFunction(UHudTextEntryCurvesWrap.set_canDestroy));
		L.RegVar("isEntryDelete", new LuaCSFunction(UHudTextEntryCurvesWrap.get_isEntryDelete), new LuaCSFunction(UHudTextEntryCurvesWrap.set_isEntryDelete));
		// The three delta fields are Vector2 structs, so they move between Lua and C# by value in
		// both directions.
		L.RegVar("hudNodeDeltaX", new LuaCSFunction(UHudTextEntryCurvesWrap.get_hudNodeDeltaX), new LuaCSFunction(UHudTextEntryCurvesWrap.set_hudNodeDeltaX));
		L.RegVar("hudNodeDeltaY", new LuaCSFunction(UHudTextEntryCurvesWrap.get_hudNodeDeltaY), new LuaCSFunction(UHudTextEntryCurvesWrap.set_hudNodeDeltaY));
		L.RegVar("hudImageDeltaY", new LuaCSFunction(UHudTextEntryCurvesWrap.get_hudImageDeltaY), new LuaCSFunction(UHudTextEntryCurvesWrap.set_hudImageDeltaY));
		L.RegVar("timeScale", new LuaCSFunction(UHudTextEntryCurvesWrap.get_timeScale), new LuaCSFunction(UHudTextEntryCurvesWrap.set_timeScale));
		L.RegVar("scaleCounter", new LuaCSFunction(UHudTextEntryCurvesWrap.get_scaleCounter), new LuaCSFunction(UHudTextEntryCurvesWrap.set_scaleCounter));
		L.RegVar("clearScaleDeltaTime", new LuaCSFunction(UHudTextEntryCurvesWrap.get_clearScaleDeltaTime), new LuaCSFunction(UHudTextEntryCurvesWrap.set_clearScaleDeltaTime));
		L.RegVar("TextHeight", new LuaCSFunction(UHudTextEntryCurvesWrap.get_TextHeight), new LuaCSFunction(UHudTextEntryCurvesWrap.set_TextHeight));
		L.RegVar("imageYOffset", new LuaCSFunction(UHudTextEntryCurvesWrap.get_imageYOffset), new LuaCSFunction(UHudTextEntryCurvesWrap.set_imageYOffset));
		L.RegVar("imageHeight", new LuaCSFunction(UHudTextEntryCurvesWrap.get_imageHeight), new LuaCSFunction(UHudTextEntryCurvesWrap.set_imageHeight));
		L.RegVar("imageWidth", new LuaCSFunction(UHudTextEntryCurvesWrap.get_imageWidth), new LuaCSFunction(UHudTextEntryCurvesWrap.set_imageWidth));
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as a callback handed to native code, which
	/// ahead-of-time compiled platforms such as IL2CPP need; each callback below carries the same
	/// attribute.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetType(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two stack values are required: the component at index 1, which colon syntax
			// such as entry:SetType(2) supplies, and the type number; a call with one or three
			// values fails before anything is read.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject rejects a value at index 1 that is not a UHudTextEntryCurves, so a dot
			// call such as entry.SetType(2) fails here instead of reaching the component.
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)ToLua.CheckObject(L, 1, typeof(UHudTextEntryCurves));
			// luaL_checknumber raises a Lua argument error unless the value is a number or a
			// numeric string; the int cast then truncates toward zero, so 2.9 becomes 2 and -1.5
			// becomes -1.
			int type = (int)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.SetType(type);
			// Zero tells Lua that this call returns no values.
			result = 0;
		}
		catch (Exception e)
		{
			// The exception becomes a Lua error, and the value toluaL_exception returns is passed
			// back as this callback's result.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetCustomImage(IntPtr L)
	{
		int result;
		try
		{
			// Six values are required, in this order: component, sprite, width, height, yOffset,
			// scaleMode; arguments are matched by stack position only.
			ToLua.CheckArgsCount(L, 6);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)ToLua.CheckObject(L, 1, typeof(UHudTextEntryCurves));
			// CheckUnityObject is the check used for types derived from UnityEngine.Object, which
			// Sprite is.
			UnityEngine.Sprite sprite = (UnityEngine.Sprite)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Sprite));
			// Width, height and yOffset are narrowed from Lua's double to float, so a value such
			// as 0.1 is rounded to the nearest float, 0.100000001.
			float width = (float)LuaDLL.luaL_checknumber(L, 3);
			float height = (float)LuaDLL.luaL_checknumber(L, 4);
			float yOffset = (float)LuaDLL.luaL_checknumber(L, 5);
			// scaleMode is truncated the same way as the SetType argument, so 1.8 is passed as 1.
			int scaleMode = (int)LuaDLL.luaL_checknumber(L, 6);
			uhudTextEntryCurves.SetCustomImage(sprite, width, height, yOffset, scaleMode);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetCustomText(IntPtr L)
	{
		int result;
		try
		{
			// Eight values are required: component, content, font, yOffset, scaleMode, deltaX,
			// deltaY and sprite; the Lua call must supply them in exactly this order.
			ToLua.CheckArgsCount(L, 8);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)ToLua.CheckObject(L, 1, typeof(UHudTextEntryCurves));
			string content = ToLua.CheckString(L, 2);
			UnityEngine.Font font = (UnityEngine.Font)ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.Font));
			float yOffset = (float)LuaDLL.luaL_checknumber(L, 4);
			// scaleMode is truncated toward zero, while the three float arguments around it are
			// only narrowed to float.
			int scaleMode = (int)LuaDLL.luaL_checknumber(L, 5);
			float deltaX = (float)LuaDLL.luaL_checknumber(L, 6);
			float deltaY = (float)LuaDLL.luaL_checknumber(L, 7);
			// The sprite is the last argument here, after the two deltas, whereas SetCustomImage
			// takes its sprite first after the component.
			UnityEngine.Sprite sprite = (UnityEngine.Sprite)ToLua.CheckUnityObject(L, 8, typeof(UnityEngine.Sprite));
			uhudTextEntryCurves.SetCustomText(content, font, yOffset, scaleMode, deltaX, deltaY, sprite);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setObjActive(IntPtr L)
	{
		int result;
		try
		{
			// Two values are required: the component and the active flag.
			ToLua.CheckArgsCount(L, 2);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)ToLua.CheckObject(L, 1, typeof(UHudTextEntryCurves));
			bool active = LuaDLL.luaL_checkboolean(L, 2);
			uhudTextEntryCurves.setObjActive(active);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setObjSiblingIndex(IntPtr L)
	{
		int result;
		try
		{
			// Two values are required: the component and the sibling index.
			ToLua.CheckArgsCount(L, 2);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)ToLua.CheckObject(L, 1, typeof(UHudTextEntryCurves));
			// A fractional index is truncated before the call, so 3.7 is passed as 3 and -0.5 as
			// 0.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.setObjSiblingIndex(index);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEndTime(IntPtr L)
	{
		int result;
		try
		{
			// Two values are required: the component and the level.
			ToLua.CheckArgsCount(L, 2);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)ToLua.CheckObject(L, 1, typeof(UHudTextEntryCurves));
			// level is truncated toward zero like the other integer arguments.
			int level = (int)LuaDLL.luaL_checknumber(L, 2);
			float endTime = uhudTextEntryCurves.GetEndTime(level);
			// Widening the float result to double is exact, so Lua receives the same value that
			// GetEndTime returned.
			LuaDLL.lua_pushnumber(L, (double)endTime);
			// One value was pushed, so the callback returns 1 and the Lua caller gets the end time
			// as its single result.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetCurveKayframe(IntPtr L)
	{
		int result;
		try
		{
			// Four values are required: component, index, t and v; index is truncated to an int
			// while t and v are narrowed to float.
			ToLua.CheckArgsCount(L, 4);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)ToLua.CheckObject(L, 1, typeof(UHudTextEntryCurves));
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			float t = (float)LuaDLL.luaL_checknumber(L, 3);
			float v = (float)LuaDLL.luaL_checknumber(L, 4);
			uhudTextEntryCurves.SetCurveKayframe(index, t, v);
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
			// Lua invokes __eq with the two compared operands as the only stack values.
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check here, so a non-null operand that is not a
			// UnityEngine.Object makes this cast throw InvalidCastException, which the catch
			// reports.
			UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Both operands are typed as UnityEngine.Object, so Unity's overloaded == is used
			// instead of plain reference equality; that operator also treats a destroyed object as
			// equal to null.
			bool b = left == right;
			// The comparison result goes back to Lua as a boolean, one value, hence the result of
			// 1.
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
	private static int get_image(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver apart from any
		// other failure.
		object obj = null;
		int result;
		try
		{
			// ToObject returns the stored object without a type check; a non-null object of
			// another type makes the next cast throw InvalidCastException, which the catch reports
			// with that exception's own message.
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// When obj is null the cast still succeeds, and this field read throws
			// NullReferenceException, which the catch turns into the attempt-to-index message.
			UnityEngine.UI.Image image = uhudTextEntryCurves.image;
			ToLua.Push(L, image);
			result = 1;
		}
		catch (Exception e)
		{
			// For example, reading entry.image when index 1 resolves to nil raises "attempt to
			// index image on a nil value" rather than the raw null-reference text.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index image on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LayoutRoot(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			UnityEngine.CanvasGroup layoutRoot = uhudTextEntryCurves.LayoutRoot;
			// CanvasGroup derives from UnityEngine.Object, so it goes through the same Push
			// overload family as image; a nil receiver is reported as for get_image.
			ToLua.Push(L, layoutRoot);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index LayoutRoot on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_obj(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// The local is named @object because object is a C# keyword; the value is the
			// component's Transform field named obj.
			UnityEngine.Transform @object = uhudTextEntryCurves.obj;
			ToLua.Push(L, @object);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index obj on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textParent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			UnityEngine.RectTransform textParent = uhudTextEntryCurves.textParent;
			// The RectTransform is pushed like the other Unity objects; failure handling matches
			// get_image.
			ToLua.Push(L, textParent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textParent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HudTextPath(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			string s = uhudTextEntryCurves.HudTextPath;
			// The path string is pushed as a Lua string; this is the only string-valued field in
			// the class.
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index HudTextPath on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_offsetCurveX(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			UnityEngine.AnimationCurve animationCurve = uhudTextEntryCurves.offsetCurveX;
			// PushObject is used because AnimationCurve is a plain class rather than a
			// UnityEngine.Object, which the Push overloads for Unity objects expect.
			ToLua.PushObject(L, animationCurve);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index offsetCurveX on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_offsetCurveY(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			UnityEngine.AnimationCurve animationCurve = uhudTextEntryCurves.offsetCurveY;
			// Same handling as get_offsetCurveX, for the vertical curve.
			ToLua.PushObject(L, animationCurve);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index offsetCurveY on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_alphaCurve(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			UnityEngine.AnimationCurve animationCurve = uhudTextEntryCurves.alphaCurve;
			// Same handling as get_offsetCurveX, for the alpha curve.
			ToLua.PushObject(L, animationCurve);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index alphaCurve on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scaleCurve(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			UnityEngine.AnimationCurve animationCurve = uhudTextEntryCurves.scaleCurve;
			// Same handling as get_offsetCurveX, for the scale curve.
			ToLua.PushObject(L, animationCurve);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scaleCurve on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_curvesCrite(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			UnityEngine.AnimationCurve[] array = uhudTextEntryCurves.curvesCrite;
			// The whole AnimationCurve array is handed to ToLua's array Push overload in one call.
			ToLua.Push(L, array);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index curvesCrite on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onDelete(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Returns whatever delegate is stored; if a Lua function was assigned through
			// set_onDelete, this is the Action wrapper built there, not the original Lua function.
			Action action = uhudTextEntryCurves.onDelete;
			ToLua.Push(L, action);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onDelete on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_starttime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			float starttime = uhudTextEntryCurves.starttime;
			// Float to double widening is exact, so Lua sees the stored value unchanged; the
			// numeric getters that follow use the same pattern.
			LuaDLL.lua_pushnumber(L, (double)starttime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index starttime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_speed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			float speed = uhudTextEntryCurves.speed;
			// Same numeric push as get_starttime.
			LuaDLL.lua_pushnumber(L, (double)speed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index speed on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_xRatio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			float xRatio = uhudTextEntryCurves.xRatio;
			// Same numeric push as get_starttime.
			LuaDLL.lua_pushnumber(L, (double)xRatio);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index xRatio on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_yRatio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			float yRatio = uhudTextEntryCurves.yRatio;
			// Same numeric push as get_starttime.
			LuaDLL.lua_pushnumber(L, (double)yRatio);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index yRatio on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scaleRatio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			float scaleRatio = uhudTextEntryCurves.scaleRatio;
			// Same numeric push as get_starttime.
			LuaDLL.lua_pushnumber(L, (double)scaleRatio);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scaleRatio on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_alphaRatio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			float alphaRatio = uhudTextEntryCurves.alphaRatio;
			// Same numeric push as get_starttime.
			LuaDLL.lua_pushnumber(L, (double)alphaRatio);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index alphaRatio on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_canDestroy(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			bool canDestroy = uhudTextEntryCurves.canDestroy;
			// The bool is pushed as a Lua boolean, so Lua code can test it directly in a
			// condition.
			LuaDLL.lua_pushboolean(L, canDestroy);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index canDestroy on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isEntryDelete(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			bool isEntryDelete = uhudTextEntryCurves.isEntryDelete;
			// Pushed as a Lua boolean, like canDestroy.
			LuaDLL.lua_pushboolean(L, isEntryDelete);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isEntryDelete on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hudNodeDeltaX(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Reading a struct field copies it, so Lua receives a value; changing that value on
			// the Lua side does not update hudNodeDeltaX, and the change must be assigned back
			// through the setter.
			UnityEngine.Vector2 vector = uhudTextEntryCurves.hudNodeDeltaX;
			ToLua.Push(L, vector);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index hudNodeDeltaX on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hudNodeDeltaY(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// A copy, as in get_hudNodeDeltaX; only assignment through set_hudNodeDeltaY changes
			// the field.
			UnityEngine.Vector2 vector = uhudTextEntryCurves.hudNodeDeltaY;
			ToLua.Push(L, vector);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index hudNodeDeltaY on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hudImageDeltaY(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// A copy, as in get_hudNodeDeltaX; only assignment through set_hudImageDeltaY changes
			// the field.
			UnityEngine.Vector2 vector = uhudTextEntryCurves.hudImageDeltaY;
			ToLua.Push(L, vector);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index hudImageDeltaY on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_timeScale(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			float timeScale = uhudTextEntryCurves.timeScale;
			// Same numeric push as get_starttime.
			LuaDLL.lua_pushnumber(L, (double)timeScale);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index timeScale on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scaleCounter(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			float scaleCounter = uhudTextEntryCurves.scaleCounter;
			// Same numeric push as get_starttime.
			LuaDLL.lua_pushnumber(L, (double)scaleCounter);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scaleCounter on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_clearScaleDeltaTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			float clearScaleDeltaTime = uhudTextEntryCurves.clearScaleDeltaTime;
			// Same numeric push as get_starttime.
			LuaDLL.lua_pushnumber(L, (double)clearScaleDeltaTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index clearScaleDeltaTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TextHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			float textHeight = uhudTextEntryCurves.TextHeight;
			// Same numeric push as get_starttime.
			LuaDLL.lua_pushnumber(L, (double)textHeight);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index TextHeight on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_imageYOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			float imageYOffset = uhudTextEntryCurves.imageYOffset;
			// Same numeric push as get_starttime.
			LuaDLL.lua_pushnumber(L, (double)imageYOffset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index imageYOffset on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_imageHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			float imageHeight = uhudTextEntryCurves.imageHeight;
			// Same numeric push as get_starttime.
			LuaDLL.lua_pushnumber(L, (double)imageHeight);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index imageHeight on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_imageWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			float imageWidth = uhudTextEntryCurves.imageWidth;
			// Same numeric push as get_starttime; this is the last getter registered.
			LuaDLL.lua_pushnumber(L, (double)imageWidth);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index imageWidth on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_image(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// A Lua assignment entry.image = img puts the component at index 1 and the new value
			// at index 2; setters make no argument-count check, so only these two positions are
			// read.
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// The receiver is fetched before the value is checked, and the catch tests only obj,
			// so with a nil receiver even a bad value is reported as the attempt-to-index message.
			UnityEngine.UI.Image image = (UnityEngine.UI.Image)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			// Zero is returned below because an assignment produces no Lua values.
			uhudTextEntryCurves.image = image;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index image on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LayoutRoot(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// The value must be a CanvasGroup; CheckUnityObject enforces the type before the
			// assignment.
			UnityEngine.CanvasGroup layoutRoot = (UnityEngine.CanvasGroup)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.CanvasGroup));
			uhudTextEntryCurves.LayoutRoot = layoutRoot;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index LayoutRoot on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_obj(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// The value must be a Transform, matching the obj field type.
			UnityEngine.Transform transform = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			uhudTextEntryCurves.obj = transform;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index obj on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textParent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// The value must be a RectTransform; a plain Transform does not pass this check.
			UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.RectTransform));
			uhudTextEntryCurves.textParent = rectTransform;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textParent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HudTextPath(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// The value at index 2 is read as a string before it is stored.
			string hudTextPath = ToLua.CheckString(L, 2);
			uhudTextEntryCurves.HudTextPath = hudTextPath;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index HudTextPath on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_offsetCurveX(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// CheckObject is used because AnimationCurve is not a UnityEngine.Object; the same
			// applies to the next three setters.
			UnityEngine.AnimationCurve offsetCurveX = (UnityEngine.AnimationCurve)ToLua.CheckObject(L, 2, typeof(UnityEngine.AnimationCurve));
			uhudTextEntryCurves.offsetCurveX = offsetCurveX;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index offsetCurveX on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_offsetCurveY(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same check and store as set_offsetCurveX, for the vertical curve.
			UnityEngine.AnimationCurve offsetCurveY = (UnityEngine.AnimationCurve)ToLua.CheckObject(L, 2, typeof(UnityEngine.AnimationCurve));
			uhudTextEntryCurves.offsetCurveY = offsetCurveY;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index offsetCurveY on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_alphaCurve(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same check and store as set_offsetCurveX, for the alpha curve.
			UnityEngine.AnimationCurve alphaCurve = (UnityEngine.AnimationCurve)ToLua.CheckObject(L, 2, typeof(UnityEngine.AnimationCurve));
			uhudTextEntryCurves.alphaCurve = alphaCurve;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index alphaCurve on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_scaleCurve(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same check and store as set_offsetCurveX, for the scale curve.
			UnityEngine.AnimationCurve scaleCurve = (UnityEngine.AnimationCurve)ToLua.CheckObject(L, 2, typeof(UnityEngine.AnimationCurve));
			uhudTextEntryCurves.scaleCurve = scaleCurve;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scaleCurve on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curvesCrite(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// CheckObjectArray converts the Lua value at index 2 into an AnimationCurve array
			// before the whole field is replaced.
			UnityEngine.AnimationCurve[] curvesCrite = ToLua.CheckObjectArray<UnityEngine.AnimationCurve>(L, 2);
			uhudTextEntryCurves.curvesCrite = curvesCrite;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index curvesCrite on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onDelete(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			Action onDelete = null;
			// The Lua type at index 2 decides how the delegate is obtained, since a Lua function
			// cannot be cast to Action directly.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				// Any value that is not a Lua function must already be an Action object, for
				// example one read back earlier through get_onDelete.
				onDelete = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			else
			{
				// A Lua function is first taken as a LuaFunction reference and then wrapped by
				// DelegateFactory into an Action that calls it.
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// The as cast gives null instead of throwing if the factory result is not an
				// Action.
				onDelete = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			// Plain assignment replaces any delegate already stored; it does not add to it as +=
			// would.
			uhudTextEntryCurves.onDelete = onDelete;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onDelete on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_starttime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Narrowed from double to float before storage; the float setters below do the same.
			float starttime = (float)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.starttime = starttime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index starttime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_speed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same narrowing as set_starttime.
			float speed = (float)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.speed = speed;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index speed on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_xRatio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same narrowing as set_starttime.
			float xRatio = (float)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.xRatio = xRatio;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index xRatio on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_yRatio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same narrowing as set_starttime.
			float yRatio = (float)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.yRatio = yRatio;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index yRatio on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_scaleRatio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same narrowing as set_starttime.
			float scaleRatio = (float)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.scaleRatio = scaleRatio;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scaleRatio on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_alphaRatio(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same narrowing as set_starttime.
			float alphaRatio = (float)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.alphaRatio = alphaRatio;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index alphaRatio on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_canDestroy(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// The flag is read with luaL_checkboolean before it is stored.
			bool canDestroy = LuaDLL.luaL_checkboolean(L, 2);
			uhudTextEntryCurves.canDestroy = canDestroy;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index canDestroy on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isEntryDelete(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Read the same way as canDestroy.
			bool isEntryDelete = LuaDLL.luaL_checkboolean(L, 2);
			uhudTextEntryCurves.isEntryDelete = isEntryDelete;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isEntryDelete on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hudNodeDeltaX(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// ToVector2 reads the Lua-side vector at index 2 into a struct, and that struct is
			// then copied into the field.
			UnityEngine.Vector2 hudNodeDeltaX = ToLua.ToVector2(L, 2);
			uhudTextEntryCurves.hudNodeDeltaX = hudNodeDeltaX;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index hudNodeDeltaX on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hudNodeDeltaY(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same conversion as set_hudNodeDeltaX.
			UnityEngine.Vector2 hudNodeDeltaY = ToLua.ToVector2(L, 2);
			uhudTextEntryCurves.hudNodeDeltaY = hudNodeDeltaY;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index hudNodeDeltaY on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hudImageDeltaY(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same conversion as set_hudNodeDeltaX.
			UnityEngine.Vector2 hudImageDeltaY = ToLua.ToVector2(L, 2);
			uhudTextEntryCurves.hudImageDeltaY = hudImageDeltaY;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index hudImageDeltaY on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_timeScale(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same narrowing as set_starttime.
			float timeScale = (float)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.timeScale = timeScale;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index timeScale on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_scaleCounter(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same narrowing as set_starttime.
			float scaleCounter = (float)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.scaleCounter = scaleCounter;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scaleCounter on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_clearScaleDeltaTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same narrowing as set_starttime.
			float clearScaleDeltaTime = (float)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.clearScaleDeltaTime = clearScaleDeltaTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index clearScaleDeltaTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TextHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same narrowing as set_starttime.
			float textHeight = (float)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.TextHeight = textHeight;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index TextHeight on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_imageYOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same narrowing as set_starttime.
			float imageYOffset = (float)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.imageYOffset = imageYOffset;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index imageYOffset on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_imageHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same narrowing as set_starttime.
			float imageHeight = (float)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.imageHeight = imageHeight;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index imageHeight on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_imageWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UHudTextEntryCurves uhudTextEntryCurves = (UHudTextEntryCurves)obj;
			// Same narrowing as set_starttime; this is the last setter registered.
			float imageWidth = (float)LuaDLL.luaL_checknumber(L, 2);
			uhudTextEntryCurves.imageWidth = imageWidth;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index imageWidth on a nil value" : e.Message);
		}
		return result;
	}
}

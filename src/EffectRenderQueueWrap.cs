/*
 * Binds the EffectRenderQueue component to Lua. Register lists its methods, the static GetPosLv,
 * Unity-aware equality and four fields exposed as getter and setter pairs. Method callbacks take
 * the component at stack index 1, so scripts use colon calls. Lua numbers are truncated to int or
 * narrowed to float before each call, and integer results go back through lua_pushinteger. Field
 * accessors fetch the component without a type check and build an error message that names the
 * field when the target is nil.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class EffectRenderQueueWrap
{
	public static void Register(LuaState L)
	{
		// With MonoBehaviour as the base, lookups of members not listed here fall through to the
		// base class table.
		L.BeginClass(typeof(EffectRenderQueue), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SetLevel", new LuaCSFunction(EffectRenderQueueWrap.SetLevel));
		L.RegFunction("SetAddLevel", new LuaCSFunction(EffectRenderQueueWrap.SetAddLevel));
		L.RegFunction("GetAddLevel", new LuaCSFunction(EffectRenderQueueWrap.GetAddLevel));
		L.RegFunction("GetLevel", new LuaCSFunction(EffectRenderQueueWrap.GetLevel));
		L.RegFunction("SetExtraLevel", new LuaCSFunction(EffectRenderQueueWrap.SetExtraLevel));
		// Registering LateUpdate as an ordinary method lets Lua run the same step on demand,
		// outside Unity's own LateUpdate cycle.
		L.RegFunction("LateUpdate", new LuaCSFunction(EffectRenderQueueWrap.LateUpdate));
		L.RegFunction("Dirty", new LuaCSFunction(EffectRenderQueueWrap.Dirty));
		L.RegFunction("StartSkill", new LuaCSFunction(EffectRenderQueueWrap.StartSkill));
		L.RegFunction("StopSkill", new LuaCSFunction(EffectRenderQueueWrap.StopSkill));
		L.RegFunction("setDead", new LuaCSFunction(EffectRenderQueueWrap.setDead));
		L.RegFunction("ReSet", new LuaCSFunction(EffectRenderQueueWrap.ReSet));
		L.RegFunction("GetPosLv", new LuaCSFunction(EffectRenderQueueWrap.GetPosLv));
		L.RegFunction("SetEquipmentLevel", new LuaCSFunction(EffectRenderQueueWrap.SetEquipmentLevel));
		L.RegFunction("__eq", new LuaCSFunction(EffectRenderQueueWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter so Lua reads and writes the field with dot
		// syntax; q.curLevel = 3 runs set_curLevel.
		L.RegVar("curLevel", new LuaCSFunction(EffectRenderQueueWrap.get_curLevel), new LuaCSFunction(EffectRenderQueueWrap.set_curLevel));
		L.RegVar("offsetLevel", new LuaCSFunction(EffectRenderQueueWrap.get_offsetLevel), new LuaCSFunction(EffectRenderQueueWrap.set_offsetLevel));
		L.RegVar("extraLevel", new LuaCSFunction(EffectRenderQueueWrap.get_extraLevel), new LuaCSFunction(EffectRenderQueueWrap.set_extraLevel));
		L.RegVar("equipmentLevel", new LuaCSFunction(EffectRenderQueueWrap.get_equipmentLevel), new LuaCSFunction(EffectRenderQueueWrap.set_equipmentLevel));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLevel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)ToLua.CheckObject(L, 1, typeof(EffectRenderQueue));
			// The Lua number is cast to int, which truncates toward zero: 3.7 becomes 3 and -3.7
			// becomes -3.
			int newLevel = (int)LuaDLL.luaL_checknumber(L, 2);
			effectRenderQueue.SetLevel(newLevel);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAddLevel(IntPtr L)
	{
		int result;
		try
		{
			// Eight arguments are required: the component plus the seven SetAddLevel parameters,
			// taken in stack order (level, passNum, posLv, posX, posY, enemy, cast); any other
			// count raises a Lua error.
			ToLua.CheckArgsCount(L, 8);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)ToLua.CheckObject(L, 1, typeof(EffectRenderQueue));
			int level = (int)LuaDLL.luaL_checknumber(L, 2);
			int passNum = (int)LuaDLL.luaL_checknumber(L, 3);
			int posLv = (int)LuaDLL.luaL_checknumber(L, 4);
			// posX and posY are narrowed from Lua's double to float, while level, passNum and
			// posLv are truncated to int.
			float posX = (float)LuaDLL.luaL_checknumber(L, 5);
			float posY = (float)LuaDLL.luaL_checknumber(L, 6);
			// enemy and cast must be real booleans; luaL_checkboolean raises an error for nil or
			// numbers.
			bool enemy = LuaDLL.luaL_checkboolean(L, 7);
			bool cast = LuaDLL.luaL_checkboolean(L, 8);
			effectRenderQueue.SetAddLevel(level, passNum, posLv, posX, posY, enemy, cast);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAddLevel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)ToLua.CheckObject(L, 1, typeof(EffectRenderQueue));
			int addLevel = effectRenderQueue.GetAddLevel();
			// Pushing one integer and returning 1 gives the Lua call a single return value.
			LuaDLL.lua_pushinteger(L, addLevel);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLevel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)ToLua.CheckObject(L, 1, typeof(EffectRenderQueue));
			int level = effectRenderQueue.GetLevel();
			LuaDLL.lua_pushinteger(L, level);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetExtraLevel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)ToLua.CheckObject(L, 1, typeof(EffectRenderQueue));
			int effectLevel = (int)LuaDLL.luaL_checknumber(L, 2);
			// Unlike SetLevel, SetExtraLevel returns an int, which becomes the call's result in
			// Lua.
			int o = effectRenderQueue.SetExtraLevel(effectLevel);
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LateUpdate(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)ToLua.CheckObject(L, 1, typeof(EffectRenderQueue));
			effectRenderQueue.LateUpdate();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dirty(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)ToLua.CheckObject(L, 1, typeof(EffectRenderQueue));
			effectRenderQueue.Dirty();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartSkill(IntPtr L)
	{
		int result;
		try
		{
			// StartSkill, StopSkill, Dirty, ReSet and LateUpdate share one shape: only the
			// component is passed and nothing is returned.
			ToLua.CheckArgsCount(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)ToLua.CheckObject(L, 1, typeof(EffectRenderQueue));
			effectRenderQueue.StartSkill();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopSkill(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)ToLua.CheckObject(L, 1, typeof(EffectRenderQueue));
			effectRenderQueue.StopSkill();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setDead(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)ToLua.CheckObject(L, 1, typeof(EffectRenderQueue));
			// The flag at index 2 must be a boolean and is passed through unchanged.
			bool arg = LuaDLL.luaL_checkboolean(L, 2);
			effectRenderQueue.setDead(arg);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReSet(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)ToLua.CheckObject(L, 1, typeof(EffectRenderQueue));
			effectRenderQueue.ReSet();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPosLv(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// GetPosLv is static, so index 1 holds the y position rather than a component. Call it
			// as EffectRenderQueue.GetPosLv(y); a colon call adds the component as a second
			// argument and fails the count check.
			float posY = (float)LuaDLL.luaL_checknumber(L, 1);
			int posLv = EffectRenderQueue.GetPosLv(posY);
			LuaDLL.lua_pushinteger(L, posLv);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetEquipmentLevel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)ToLua.CheckObject(L, 1, typeof(EffectRenderQueue));
			// CheckObject requires index 2 to hold a List<string>; any other value raises a Lua
			// error before SetEquipmentLevel runs.
			List<string> equmentPath = (List<string>)ToLua.CheckObject(L, 2, typeof(List<string>));
			effectRenderQueue.SetEquipmentLevel(equmentPath);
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
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// A destroyed component compares equal to nil under Unity's ==. An argument that is
			// not a UnityEngine.Object makes the cast throw, and the catch turns that into a Lua
			// error.
			bool o = obj == obj2;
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
	private static int get_curLevel(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil target apart from other
		// failures.
		object obj = null;
		int result;
		try
		{
			// ToObject does no type check. For nil it yields null, the cast succeeds and reading
			// the field throws, which the catch reports as indexing curLevel on nil. A value of
			// another type makes the cast throw, and the exception's own message is used instead.
			obj = ToLua.ToObject(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)obj;
			int curLevel = effectRenderQueue.curLevel;
			LuaDLL.lua_pushinteger(L, curLevel);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index curLevel on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_offsetLevel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)obj;
			int offsetLevel = effectRenderQueue.offsetLevel;
			LuaDLL.lua_pushinteger(L, offsetLevel);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index offsetLevel on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_extraLevel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)obj;
			int extraLevel = effectRenderQueue.extraLevel;
			LuaDLL.lua_pushinteger(L, extraLevel);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index extraLevel on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_equipmentLevel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)obj;
			Dictionary<string, int> equipmentLevel = effectRenderQueue.equipmentLevel;
			// The field is a Dictionary<string, int>, so it goes through PushObject rather than
			// lua_pushinteger.
			ToLua.PushObject(L, equipmentLevel);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index equipmentLevel on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curLevel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)obj;
			// The new value sits at index 2. A non-number raises an error through
			// luaL_checknumber, and a fraction is truncated, so q.curLevel = 2.5 stores 2.
			int curLevel = (int)LuaDLL.luaL_checknumber(L, 2);
			effectRenderQueue.curLevel = curLevel;
			// Setters push nothing back, so they return 0.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index curLevel on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_offsetLevel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)obj;
			// Same conversion as curLevel: q.offsetLevel = -1.9 stores -1.
			int offsetLevel = (int)LuaDLL.luaL_checknumber(L, 2);
			effectRenderQueue.offsetLevel = offsetLevel;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index offsetLevel on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_extraLevel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)obj;
			// extraLevel is written directly here, whereas the SetExtraLevel method also returns a
			// value to Lua.
			int extraLevel = (int)LuaDLL.luaL_checknumber(L, 2);
			effectRenderQueue.extraLevel = extraLevel;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index extraLevel on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_equipmentLevel(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			EffectRenderQueue effectRenderQueue = (EffectRenderQueue)obj;
			// Unlike the integer setters, this one requires a Dictionary<string, int> object at
			// index 2.
			Dictionary<string, int> equipmentLevel = (Dictionary<string, int>)ToLua.CheckObject(L, 2, typeof(Dictionary<string, int>));
			// The assignment replaces the whole dictionary reference on the component rather than
			// merging entries.
			effectRenderQueue.equipmentLevel = equipmentLevel;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index equipmentLevel on a nil value" : e.Message);
		}
		return result;
	}
}

/*
 * Exposes Spine.RegionAttachment to Lua through the ToLua binding layer. Register declares the
 * class with Attachment as its base and maps a constructor, three instance methods, eight numeric
 * constants and a set of properties onto static callbacks. Each callback receives only the raw Lua
 * state pointer and reads its arguments from fixed stack slots, with the attachment in slot 1 for
 * methods and properties. It then calls the matching C# member, pushes any result and returns how
 * many values it pushed. Every callback wraps its work in try/catch, so a C# exception is turned
 * into a Lua error instead of escaping into native code.
 */
using System;
using LuaInterface;
using Spine;

public class Spine_RegionAttachmentWrap
{
	/// <summary>
	/// Every RegFunction, RegConstant and RegVar call sits between BeginClass and EndClass. A new
	/// member must be added inside that pair to be registered on this class.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Attachment is named as the parent type, so the class is registered as a subtype of the
		// Attachment binding rather than as a standalone type.
		L.BeginClass(typeof(Spine.RegionAttachment), typeof(Spine.Attachment));
		L.RegFunction("UpdateOffset", new LuaCSFunction(Spine_RegionAttachmentWrap.UpdateOffset));
		L.RegFunction("SetUVs", new LuaCSFunction(Spine_RegionAttachmentWrap.SetUVs));
		L.RegFunction("ComputeWorldVertices", new LuaCSFunction(Spine_RegionAttachmentWrap.ComputeWorldVertices));
		// The constructor is exposed under the name New, so scripts build instances with
		// RegionAttachment.New(name). __tostring is routed to the shared ToLua helper instead of a
		// wrapper in this class.
		L.RegFunction("New", new LuaCSFunction(Spine_RegionAttachmentWrap._CreateSpine_RegionAttachment));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// The eight constants are the plain numbers 0 through 7, passed as doubles because that is
		// the number type RegConstant takes here. A script reads them as fields of the class
		// table; for example, RegionAttachment.ULY yields 3.
		L.RegConstant("BLX", 0.0);
		L.RegConstant("BLY", 1.0);
		L.RegConstant("ULX", 2.0);
		L.RegConstant("ULY", 3.0);
		L.RegConstant("URX", 4.0);
		L.RegConstant("URY", 5.0);
		L.RegConstant("BRX", 6.0);
		L.RegConstant("BRY", 7.0);
		// Each RegVar pairs a getter with a setter. Reading the field from Lua runs the get_
		// callback, and assigning to it runs the set_ callback.
		L.RegVar("X", new LuaCSFunction(Spine_RegionAttachmentWrap.get_X), new LuaCSFunction(Spine_RegionAttachmentWrap.set_X));
		L.RegVar("Y", new LuaCSFunction(Spine_RegionAttachmentWrap.get_Y), new LuaCSFunction(Spine_RegionAttachmentWrap.set_Y));
		L.RegVar("Rotation", new LuaCSFunction(Spine_RegionAttachmentWrap.get_Rotation), new LuaCSFunction(Spine_RegionAttachmentWrap.set_Rotation));
		L.RegVar("ScaleX", new LuaCSFunction(Spine_RegionAttachmentWrap.get_ScaleX), new LuaCSFunction(Spine_RegionAttachmentWrap.set_ScaleX));
		L.RegVar("ScaleY", new LuaCSFunction(Spine_RegionAttachmentWrap.get_ScaleY), new LuaCSFunction(Spine_RegionAttachmentWrap.set_ScaleY));
		L.RegVar("Width", new LuaCSFunction(Spine_RegionAttachmentWrap.get_Width), new LuaCSFunction(Spine_RegionAttachmentWrap.set_Width));
		L.RegVar("Height", new LuaCSFunction(Spine_RegionAttachmentWrap.get_Height), new LuaCSFunction(Spine_RegionAttachmentWrap.set_Height));
		L.RegVar("R", new LuaCSFunction(Spine_RegionAttachmentWrap.get_R), new LuaCSFunction(Spine_RegionAttachmentWrap.set_R));
		L.RegVar("G", new LuaCSFunction(Spine_RegionAttachmentWrap.get_G), new LuaCSFunction(Spine_RegionAttachmentWrap.set_G));
		L.RegVar("B", new LuaCSFunction(Spine_RegionAttachmentWrap.get_B), new LuaCSFunction(Spine_RegionAttachmentWrap.set_B));
		L.RegVar("A", new LuaCSFunction(Spine_RegionAttachmentWrap.get_A), new LuaCSFunction(Spine_RegionAttachmentWrap.set_A));
		L.RegVar("Path", new LuaCSFunction(Spine_RegionAttachmentWrap.get_Path), new LuaCSFunction(Spine_RegionAttachmentWrap.set_Path));
		L.RegVar("RendererObject", new LuaCSFunction(Spine_RegionAttachmentWrap.get_RendererObject), new LuaCSFunction(Spine_RegionAttachmentWrap.set_RendererObject));
		L.RegVar("RegionOffsetX", new LuaCSFunction(Spine_RegionAttachmentWrap.get_RegionOffsetX), new LuaCSFunction(Spine_RegionAttachmentWrap.set_RegionOffsetX));
		L.RegVar("RegionOffsetY", new LuaCSFunction(Spine_RegionAttachmentWrap.get_RegionOffsetY), new LuaCSFunction(Spine_RegionAttachmentWrap.set_RegionOffsetY));
		L.RegVar("RegionWidth", new LuaCSFunction(Spine_RegionAttachmentWrap.get_RegionWidth), new LuaCSFunction(Spine_RegionAttachmentWrap.set_RegionWidth));
		L.RegVar("RegionHeight", new LuaCSFunction(Spine_RegionAttachmentWrap.get_RegionHeight), new LuaCSFunction(Spine_RegionAttachmentWrap.set_RegionHeight));
		L.RegVar("RegionOriginalWidth", new LuaCSFunction(Spine_RegionAttachmentWrap.get_RegionOriginalWidth), new LuaCSFunction(Spine_RegionAttachmentWrap.set_RegionOriginalWidth));
		L.RegVar("RegionOriginalHeight", new LuaCSFunction(Spine_RegionAttachmentWrap.get_RegionOriginalHeight), new LuaCSFunction(Spine_RegionAttachmentWrap.set_RegionOriginalHeight));
		// Offset and UVs are given a null setter, so Lua can read these two fields but has no
		// callback to assign them.
		L.RegVar("Offset", new LuaCSFunction(Spine_RegionAttachmentWrap.get_Offset), null);
		L.RegVar("UVs", new LuaCSFunction(Spine_RegionAttachmentWrap.get_UVs), null);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as callable from native code, which
	/// ahead-of-time compiled builds need for delegates handed to the Lua library. Every callback
	/// in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSpine_RegionAttachment(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop counts every value on the stack. Because New is meant to be called with a
			// dot, the stack holds only the name. For example, RegionAttachment.New("head") gives
			// a top of 1 and builds the object. RegionAttachment:New("head") also passes the class
			// table, giving a top of 2 and taking the error branch.
			int num = LuaDLL.lua_gettop(L);
			if (num == 1)
			{
				// A slot 1 value that is not a string is rejected by CheckString before any
				// attachment is constructed.
				string arg = ToLua.CheckString(L, 1);
				RegionAttachment obj = new RegionAttachment(arg);
				// Exactly one value, the new attachment, is left on the stack, and result 1 tells
				// Lua to take it as the return value.
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				// A wrong argument count is reported through luaL_throw with this fixed message,
				// and whatever luaL_throw returns becomes the callback's result.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Spine.RegionAttachment.New");
			}
		}
		catch (Exception e)
		{
			// No custom message is passed here. The property callbacks below instead choose a
			// nil-value text when they could not find the object.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// CheckArgsCount(L, 1) counts the attachment itself, so the Lua call must be
	/// attachment:UpdateOffset() with a colon. A dot call without self, or any extra argument,
	/// fails before the attachment is touched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UpdateOffset(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies that slot 1 really holds a RegionAttachment. The property
			// callbacks below skip this and rely on an unchecked ToObject plus a cast.
			RegionAttachment regionAttachment = (RegionAttachment)ToLua.CheckObject(L, 1, typeof(RegionAttachment));
			regionAttachment.UpdateOffset();
			// UpdateOffset returns nothing, so the callback reports zero results to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Six slots are required: the attachment plus five values. They are read strictly in the order
	/// u, v, u2, v2, rotate from slots 2 to 6, so swapping two arguments in Lua silently swaps them
	/// in the C# call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetUVs(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 6);
			RegionAttachment regionAttachment = (RegionAttachment)ToLua.CheckObject(L, 1, typeof(RegionAttachment));
			// Each coordinate arrives as a Lua double and is narrowed to float. For example, 0.1
			// is stored as the nearest float, about 0.100000001.
			float u = (float)LuaDLL.luaL_checknumber(L, 2);
			float v = (float)LuaDLL.luaL_checknumber(L, 3);
			float u2 = (float)LuaDLL.luaL_checknumber(L, 4);
			float v2 = (float)LuaDLL.luaL_checknumber(L, 5);
			// Slot 6 is read through luaL_checkboolean rather than by Lua truthiness, so the flag
			// must be passed as a boolean value.
			bool rotate = LuaDLL.luaL_checkboolean(L, 6);
			regionAttachment.SetUVs(u, v, u2, v2, rotate);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Five slots are required: the attachment, a Bone, a number array, an offset and a stride.
	/// Nothing is pushed back, so the Lua caller gets no return values. Any output the C# method
	/// writes goes into the float array built by CheckNumberArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ComputeWorldVertices(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			RegionAttachment regionAttachment = (RegionAttachment)ToLua.CheckObject(L, 1, typeof(RegionAttachment));
			// The Bone is checked with CheckObject just as the attachment is, so a different
			// object in slot 2 fails before any vertex work starts.
			Bone bone = (Bone)ToLua.CheckObject(L, 2, typeof(Bone));
			float[] vertices = ToLua.CheckNumberArray<float>(L, 3);
			// The (int) casts truncate toward zero. For example, an offset of 2.9 becomes 2 and a
			// stride of -0.5 becomes 0, with no error for a fractional value.
			int offset = (int)LuaDLL.luaL_checknumber(L, 4);
			int stride = (int)LuaDLL.luaL_checknumber(L, 5);
			regionAttachment.ComputeWorldVertices(bone, vertices, offset, stride);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// obj is declared outside the try so the catch can tell whether ToObject found anything. If
	/// slot 1 is nil, obj stays null, the cast yields null, and reading X throws. The Lua message
	/// then becomes "attempt to index X on a nil value". If slot 1 holds another type, the cast
	/// throws and that exception's own message is reported. Property callbacks never check the
	/// argument count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_X(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float x = regionAttachment.X;
			// Widening float to double is exact, so a getter loses no precision, unlike the
			// setters further down.
			LuaDLL.lua_pushnumber(L, (double)x);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index X on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_X. Result 1 tells Lua that exactly one number, the Y value, was
	/// returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Y(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float y = regionAttachment.Y;
			LuaDLL.lua_pushnumber(L, (double)y);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Y on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Rotation is pushed exactly as the attachment stores it. This wrapper applies no unit
	/// conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Rotation(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float rotation = regionAttachment.Rotation;
			LuaDLL.lua_pushnumber(L, (double)rotation);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Rotation on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same nil-aware error handling as the other getters, reporting ScaleX by name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ScaleX(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float scaleX = regionAttachment.ScaleX;
			LuaDLL.lua_pushnumber(L, (double)scaleX);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index ScaleX on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_ScaleX, reporting ScaleY by name in the nil-value message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ScaleY(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float scaleY = regionAttachment.ScaleY;
			LuaDLL.lua_pushnumber(L, (double)scaleY);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index ScaleY on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Width is pushed as a double copy of the float. Changing the Lua number afterward does not
	/// affect the attachment until set_Width is called.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Width(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float width = regionAttachment.Width;
			LuaDLL.lua_pushnumber(L, (double)width);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Width on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_Width. The field name in the nil-value message must match the name
	/// registered in Register.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Height(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float height = regionAttachment.Height;
			LuaDLL.lua_pushnumber(L, (double)height);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Height on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The color components R, G, B and A are pushed as raw floats. This wrapper neither clamps nor
	/// rescales them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_R(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float r = regionAttachment.R;
			LuaDLL.lua_pushnumber(L, (double)r);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index R on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_R, for the G component.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_G(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float g = regionAttachment.G;
			LuaDLL.lua_pushnumber(L, (double)g);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index G on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_R, for the B component.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_B(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float num = regionAttachment.B;
			LuaDLL.lua_pushnumber(L, (double)num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index B on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as get_R, for the A component.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_A(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float a = regionAttachment.A;
			LuaDLL.lua_pushnumber(L, (double)a);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index A on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Path goes through lua_pushstring, so Lua receives a native Lua string rather than a wrapped
	/// C# object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Path(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			string path = regionAttachment.Path;
			LuaDLL.lua_pushstring(L, path);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Path on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// RendererObject is typed as object, so the wrapper defers to the general ToLua.Push overload
	/// instead of a number or string push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RendererObject(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			object rendererObject = regionAttachment.RendererObject;
			ToLua.Push(L, rendererObject);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RendererObject on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric getter pattern as above, reporting RegionOffsetX by name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RegionOffsetX(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float x = regionAttachment.RegionOffsetX;
			LuaDLL.lua_pushnumber(L, (double)x);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RegionOffsetX on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric getter pattern, reporting RegionOffsetY by name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RegionOffsetY(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float regionOffsetY = regionAttachment.RegionOffsetY;
			LuaDLL.lua_pushnumber(L, (double)regionOffsetY);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RegionOffsetY on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric getter pattern, reporting RegionWidth by name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RegionWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float regionWidth = regionAttachment.RegionWidth;
			LuaDLL.lua_pushnumber(L, (double)regionWidth);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RegionWidth on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric getter pattern, reporting RegionHeight by name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RegionHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float regionHeight = regionAttachment.RegionHeight;
			LuaDLL.lua_pushnumber(L, (double)regionHeight);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RegionHeight on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric getter pattern, reporting RegionOriginalWidth by name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RegionOriginalWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float regionOriginalWidth = regionAttachment.RegionOriginalWidth;
			LuaDLL.lua_pushnumber(L, (double)regionOriginalWidth);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RegionOriginalWidth on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric getter pattern, reporting RegionOriginalHeight by name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RegionOriginalHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float regionOriginalHeight = regionAttachment.RegionOriginalHeight;
			LuaDLL.lua_pushnumber(L, (double)regionOriginalHeight);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RegionOriginalHeight on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The float array is handed to ToLua.Push as a whole. This getter is the only registered route
	/// for the Offset name, since its setter slot is null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Offset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float[] offset = regionAttachment.Offset;
			ToLua.Push(L, offset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Offset on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// UVs mirrors get_Offset. Lua cannot assign the field directly because Register gave it no
	/// setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UVs(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float[] uVs = regionAttachment.UVs;
			ToLua.Push(L, uVs);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index UVs on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// For a setter, slot 1 holds the attachment and slot 2 the assigned value. luaL_checknumber
	/// rejects a non-numeric value before the property is touched. Result 0 means the assignment
	/// returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_X(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			// The Lua double is narrowed to float. For example, assigning 16777217 stores
			// 16777216, because float cannot represent every integer above 2^24.
			float x = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.X = x;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index X on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same pattern as set_X. The value is read from slot 2 and narrowed to float before
	/// assignment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Y(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float y = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.Y = y;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Y on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Rotation is stored exactly as the narrowed number. This wrapper does not normalize the
	/// angle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Rotation(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float rotation = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.Rotation = rotation;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Rotation on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric setter pattern, for ScaleX.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ScaleX(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float scaleX = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.ScaleX = scaleX;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index ScaleX on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric setter pattern, for ScaleY.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ScaleY(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float scaleY = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.ScaleY = scaleY;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index ScaleY on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric setter pattern, for Width. The wrapper itself performs no range check, so zero
	/// or negative values reach the property unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Width(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float width = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.Width = width;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Width on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric setter pattern, for Height. Like set_Width, it has no range check of its own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Height(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float height = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.Height = height;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Height on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The color setters pass values through unclamped. For example, assigning 2 to R stores 2.0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_R(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float r = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.R = r;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index R on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same unclamped pattern as set_R, for G.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_G(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float g = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.G = g;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index G on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same unclamped pattern as set_R, for B.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_B(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float b = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.B = b;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index B on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same unclamped pattern as set_R, for A.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_A(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float a = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.A = a;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index A on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// The value must pass CheckString rather than luaL_checknumber before it is stored as Path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Path(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			// This line is the only place the callback differs from the numeric setters: the value
			// is taken as a string.
			string path = ToLua.CheckString(L, 2);
			regionAttachment.Path = path;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Path on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// ToVarObject converts whatever Lua value sits in slot 2 with no type check. Unlike the
	/// numeric setters, any value type is stored as RendererObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RendererObject(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			object rendererObject = ToLua.ToVarObject(L, 2);
			regionAttachment.RendererObject = rendererObject;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RendererObject on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric setter pattern, for RegionOffsetX.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RegionOffsetX(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float regionOffsetX = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.RegionOffsetX = regionOffsetX;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RegionOffsetX on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric setter pattern, for RegionOffsetY.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RegionOffsetY(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float regionOffsetY = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.RegionOffsetY = regionOffsetY;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RegionOffsetY on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric setter pattern, for RegionWidth. A new value is stored only on this property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RegionWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float regionWidth = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.RegionWidth = regionWidth;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RegionWidth on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric setter pattern, for RegionHeight.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RegionHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float regionHeight = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.RegionHeight = regionHeight;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RegionHeight on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric setter pattern, for RegionOriginalWidth.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RegionOriginalWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float regionOriginalWidth = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.RegionOriginalWidth = regionOriginalWidth;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RegionOriginalWidth on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Same numeric setter pattern, for RegionOriginalHeight. A nil attachment in slot 1 is
	/// reported with this field's name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_RegionOriginalHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RegionAttachment regionAttachment = (RegionAttachment)obj;
			float regionOriginalHeight = (float)LuaDLL.luaL_checknumber(L, 2);
			regionAttachment.RegionOriginalHeight = regionOriginalHeight;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RegionOriginalHeight on a nil value" : e.Message);
		}
		return result;
	}
}

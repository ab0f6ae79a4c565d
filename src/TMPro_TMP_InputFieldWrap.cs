/*
 * Exposes the TextMeshPro input field to Lua through the ToLua binding layer. Register builds a
 * class table in which every method, property, equality test and string conversion points at one
 * static callback here. Each callback gets the raw Lua state, reads the target field from stack
 * slot 1 and any arguments from later slots, calls the matching TMP_InputField member, and returns
 * how many values it pushed back. Wrappers for instance methods check the argument count first,
 * while property accessors skip that check and report a nil target with an "attempt to index"
 * message. Every callback catches managed exceptions and hands them to the Lua error path instead
 * of letting them escape.
 */
using System;
using LuaInterface;

/// <summary>
/// Has no fields, so calls share nothing except the Lua state each one is handed.
/// </summary>
public class TMPro_TMP_InputFieldWrap
{
	/// <summary>
	/// Builds the class table in one pass. BeginClass opens it, each RegFunction binds a Lua name
	/// to a callback, each RegVar binds a property name to a getter and an optional setter, and
	/// EndClass closes it.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Naming Selectable as the base lets lookups that miss in this table go on to Selectable's
		// registration, so inherited members need no wrappers in this class.
		L.BeginClass(typeof(TMPro.TMP_InputField), typeof(UnityEngine.UI.Selectable));
		// Method names keep their C# spelling. Lua calls them as field:MoveTextEnd(true), and the
		// colon supplies the field as argument 1, which every argument count in the wrappers
		// includes.
		L.RegFunction("MoveTextEnd", new LuaCSFunction(TMPro_TMP_InputFieldWrap.MoveTextEnd));
		L.RegFunction("MoveTextStart", new LuaCSFunction(TMPro_TMP_InputFieldWrap.MoveTextStart));
		L.RegFunction("MoveToEndOfLine", new LuaCSFunction(TMPro_TMP_InputFieldWrap.MoveToEndOfLine));
		L.RegFunction("MoveToStartOfLine", new LuaCSFunction(TMPro_TMP_InputFieldWrap.MoveToStartOfLine));
		L.RegFunction("OnBeginDrag", new LuaCSFunction(TMPro_TMP_InputFieldWrap.OnBeginDrag));
		L.RegFunction("OnDrag", new LuaCSFunction(TMPro_TMP_InputFieldWrap.OnDrag));
		L.RegFunction("OnEndDrag", new LuaCSFunction(TMPro_TMP_InputFieldWrap.OnEndDrag));
		L.RegFunction("OnPointerDown", new LuaCSFunction(TMPro_TMP_InputFieldWrap.OnPointerDown));
		L.RegFunction("ProcessEvent", new LuaCSFunction(TMPro_TMP_InputFieldWrap.ProcessEvent));
		L.RegFunction("OnUpdateSelected", new LuaCSFunction(TMPro_TMP_InputFieldWrap.OnUpdateSelected));
		L.RegFunction("OnScroll", new LuaCSFunction(TMPro_TMP_InputFieldWrap.OnScroll));
		L.RegFunction("ForceLabelUpdate", new LuaCSFunction(TMPro_TMP_InputFieldWrap.ForceLabelUpdate));
		L.RegFunction("Rebuild", new LuaCSFunction(TMPro_TMP_InputFieldWrap.Rebuild));
		L.RegFunction("LayoutComplete", new LuaCSFunction(TMPro_TMP_InputFieldWrap.LayoutComplete));
		L.RegFunction("GraphicUpdateComplete", new LuaCSFunction(TMPro_TMP_InputFieldWrap.GraphicUpdateComplete));
		L.RegFunction("ActivateInputField", new LuaCSFunction(TMPro_TMP_InputFieldWrap.ActivateInputField));
		L.RegFunction("OnSelect", new LuaCSFunction(TMPro_TMP_InputFieldWrap.OnSelect));
		L.RegFunction("OnPointerClick", new LuaCSFunction(TMPro_TMP_InputFieldWrap.OnPointerClick));
		L.RegFunction("OnControlClick", new LuaCSFunction(TMPro_TMP_InputFieldWrap.OnControlClick));
		L.RegFunction("DeactivateInputField", new LuaCSFunction(TMPro_TMP_InputFieldWrap.DeactivateInputField));
		L.RegFunction("OnDeselect", new LuaCSFunction(TMPro_TMP_InputFieldWrap.OnDeselect));
		L.RegFunction("OnSubmit", new LuaCSFunction(TMPro_TMP_InputFieldWrap.OnSubmit));
		L.RegFunction("SetGlobalPointSize", new LuaCSFunction(TMPro_TMP_InputFieldWrap.SetGlobalPointSize));
		L.RegFunction("SetGlobalFontAsset", new LuaCSFunction(TMPro_TMP_InputFieldWrap.SetGlobalFontAsset));
		// __eq and __tostring are metamethods: Lua uses them for == between two of these objects
		// and for tostring(field). The string form comes from a shared ToLua helper, not from a
		// wrapper in this class.
		L.RegFunction("__eq", new LuaCSFunction(TMPro_TMP_InputFieldWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter: reading field.shouldHideMobileInput goes
		// through the first, and assigning to it goes through the second.
		L.RegVar("shouldHideMobileInput", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_shouldHideMobileInput), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_shouldHideMobileInput));
		L.RegVar("text", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_text), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_text));
		// A null setter makes the property read-only from Lua. isFocused, multiLine and
		// wasCanceled are the three properties registered this way, and an assignment to them
		// never reaches any callback here.
		L.RegVar("isFocused", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_isFocused), null);
		L.RegVar("caretBlinkRate", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_caretBlinkRate), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_caretBlinkRate));
		L.RegVar("caretWidth", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_caretWidth), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_caretWidth));
		L.RegVar("textViewport", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_textViewport), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_textViewport));
		L.RegVar("textComponent", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_textComponent), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_textComponent));
		L.RegVar("placeholder", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_placeholder), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_placeholder));
		L.RegVar("verticalScrollbar", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_verticalScrollbar), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_verticalScrollbar));
		L.RegVar("scrollSensitivity", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_scrollSensitivity), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_scrollSensitivity));
		L.RegVar("caretColor", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_caretColor), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_caretColor));
		L.RegVar("customCaretColor", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_customCaretColor), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_customCaretColor));
		L.RegVar("selectionColor", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_selectionColor), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_selectionColor));
		L.RegVar("onEndEdit", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_onEndEdit), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_onEndEdit));
		L.RegVar("onSubmit", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_onSubmit), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_onSubmit));
		L.RegVar("onSelect", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_onSelect), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_onSelect));
		L.RegVar("onDeselect", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_onDeselect), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_onDeselect));
		L.RegVar("onTextSelection", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_onTextSelection), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_onTextSelection));
		L.RegVar("onEndTextSelection", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_onEndTextSelection), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_onEndTextSelection));
		L.RegVar("onValueChanged", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_onValueChanged), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_onValueChanged));
		// Unlike the UnityEvent properties around it, onValidateInput holds a delegate, so its
		// setter accepts either a Lua function or a ready-made delegate object.
		L.RegVar("onValidateInput", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_onValidateInput), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_onValidateInput));
		L.RegVar("characterLimit", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_characterLimit), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_characterLimit));
		L.RegVar("pointSize", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_pointSize), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_pointSize));
		L.RegVar("fontAsset", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_fontAsset), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_fontAsset));
		L.RegVar("onFocusSelectAll", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_onFocusSelectAll), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_onFocusSelectAll));
		L.RegVar("resetOnDeActivation", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_resetOnDeActivation), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_resetOnDeActivation));
		L.RegVar("restoreOriginalTextOnEscape", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_restoreOriginalTextOnEscape), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_restoreOriginalTextOnEscape));
		L.RegVar("isRichTextEditingAllowed", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_isRichTextEditingAllowed), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_isRichTextEditingAllowed));
		L.RegVar("contentType", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_contentType), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_contentType));
		L.RegVar("lineType", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_lineType), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_lineType));
		L.RegVar("inputType", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_inputType), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_inputType));
		L.RegVar("keyboardType", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_keyboardType), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_keyboardType));
		L.RegVar("characterValidation", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_characterValidation), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_characterValidation));
		L.RegVar("inputValidator", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_inputValidator), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_inputValidator));
		L.RegVar("readOnly", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_readOnly), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_readOnly));
		L.RegVar("richText", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_richText), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_richText));
		L.RegVar("multiLine", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_multiLine), null);
		L.RegVar("asteriskChar", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_asteriskChar), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_asteriskChar));
		L.RegVar("wasCanceled", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_wasCanceled), null);
		L.RegVar("caretPosition", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_caretPosition), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_caretPosition));
		L.RegVar("selectionAnchorPosition", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_selectionAnchorPosition), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_selectionAnchorPosition));
		L.RegVar("selectionFocusPosition", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_selectionFocusPosition), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_selectionFocusPosition));
		L.RegVar("stringPosition", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_stringPosition), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_stringPosition));
		L.RegVar("selectionStringAnchorPosition", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_selectionStringAnchorPosition), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_selectionStringAnchorPosition));
		L.RegVar("selectionStringFocusPosition", new LuaCSFunction(TMPro_TMP_InputFieldWrap.get_selectionStringFocusPosition), new LuaCSFunction(TMPro_TMP_InputFieldWrap.set_selectionStringFocusPosition));
		// The capitalised name registers the delegate constructor, which is separate from the
		// lowercase onValidateInput property. Lua calls it with a function, and optionally a self
		// table, to get a delegate object it can store or assign.
		L.RegFunction("OnValidateInput", new LuaCSFunction(TMPro_TMP_InputFieldWrap.TMPro_TMP_InputField_OnValidateInput));
		// Every RegFunction and RegVar above must run before this call so that it attaches to the
		// TMP_InputField class table.
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback, so ahead-of-time compiled builds can
	/// pass its address to the Lua runtime. Each callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int MoveTextEnd(IntPtr L)
	{
		// Becomes the number of values this call leaves on the Lua stack. It is 0 on success
		// because MoveTextEnd returns nothing; otherwise it is whatever the exception handler
		// returns.
		int result;
		try
		{
			// The two slots are the field itself, from the colon call, and the shift flag. Calling
			// field:MoveTextEnd() with no flag fails here, before the caret moves.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject checks slot 1 against TMP_InputField before the cast, so passing the
			// wrong object as self fails at this step.
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			// Reads slot 2 as a Lua boolean and passes it straight through as the shift flag.
			bool shift = LuaDLL.luaL_checkboolean(L, 2);
			tMP_InputField.MoveTextEnd(shift);
			// No results are pushed, so the Lua call evaluates to nothing.
			result = 0;
		}
		catch (Exception e)
		{
			// Turns the managed exception into a Lua error instead of letting it unwind through
			// native Lua frames. No override message is given, unlike the property accessors
			// below.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		// The single exit returns the count on both the success path and the failure path.
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int MoveTextStart(IntPtr L)
	{
		int result;
		try
		{
			// Same shape as MoveTextEnd: self plus one boolean, checked for exactly two slots.
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			bool shift = LuaDLL.luaL_checkboolean(L, 2);
			tMP_InputField.MoveTextStart(shift);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int MoveToEndOfLine(IntPtr L)
	{
		int result;
		try
		{
			// Three slots are expected: self, shift and ctrl. field:MoveToEndOfLine(true, false)
			// therefore passes shift = true and ctrl = false.
			ToLua.CheckArgsCount(L, 3);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			// The flags are read by position, so swapping them in the Lua call swaps their meaning
			// here.
			bool shift = LuaDLL.luaL_checkboolean(L, 2);
			bool ctrl = LuaDLL.luaL_checkboolean(L, 3);
			tMP_InputField.MoveToEndOfLine(shift, ctrl);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int MoveToStartOfLine(IntPtr L)
	{
		int result;
		try
		{
			// Mirrors MoveToEndOfLine, with the same two flags in the same order.
			ToLua.CheckArgsCount(L, 3);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			bool shift = LuaDLL.luaL_checkboolean(L, 2);
			bool ctrl = LuaDLL.luaL_checkboolean(L, 3);
			tMP_InputField.MoveToStartOfLine(shift, ctrl);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnBeginDrag(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			// Pointer event data is a plain managed object, so it is fetched with CheckObject.
			// Fonts and components use the Unity-object variant instead.
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			tMP_InputField.OnBeginDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDrag(IntPtr L)
	{
		int result;
		try
		{
			// Forwards one drag step. The wrapper adds only type checks, so any effect on the
			// selection comes from TMP_InputField itself.
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			tMP_InputField.OnDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnEndDrag(IntPtr L)
	{
		int result;
		try
		{
			// Completes the drag trio with OnBeginDrag and OnDrag. Each takes the same self plus
			// PointerEventData pair.
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			tMP_InputField.OnEndDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerDown(IntPtr L)
	{
		int result;
		try
		{
			// Forwards a press. It has the same two-slot shape as the drag wrappers.
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			tMP_InputField.OnPointerDown(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ProcessEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			// Takes a UnityEngine.Event, not EventSystems event data, so slot 2 has to hold an
			// Event object to pass the type check.
			UnityEngine.Event e = (UnityEngine.Event)ToLua.CheckObject(L, 2, typeof(UnityEngine.Event));
			tMP_InputField.ProcessEvent(e);
			result = 0;
		}
		catch (Exception e2)
		{
			result = LuaDLL.toluaL_exception(L, e2, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnUpdateSelected(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			// Typed as BaseEventData, so any subclass of it, such as PointerEventData, also passes
			// this check.
			UnityEngine.EventSystems.BaseEventData eventData = (UnityEngine.EventSystems.BaseEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));
			tMP_InputField.OnUpdateSelected(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnScroll(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			// Like the drag wrappers, this requires PointerEventData and not the broader
			// BaseEventData.
			UnityEngine.EventSystems.PointerEventData data = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			tMP_InputField.OnScroll(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ForceLabelUpdate(IntPtr L)
	{
		int result;
		try
		{
			// Only self is expected. An extra value fails the count check rather than being
			// ignored.
			ToLua.CheckArgsCount(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			tMP_InputField.ForceLabelUpdate();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Rebuild(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			// CanvasUpdate is an enum, so the cast unboxes whatever object CheckObject returns for
			// slot 2 into that enum type.
			UnityEngine.UI.CanvasUpdate update = (UnityEngine.UI.CanvasUpdate)ToLua.CheckObject(L, 2, typeof(UnityEngine.UI.CanvasUpdate));
			tMP_InputField.Rebuild(update);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LayoutComplete(IntPtr L)
	{
		int result;
		try
		{
			// Takes nothing but self, like GraphicUpdateComplete below.
			ToLua.CheckArgsCount(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			tMP_InputField.LayoutComplete();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GraphicUpdateComplete(IntPtr L)
	{
		int result;
		try
		{
			// One slot, self only.
			ToLua.CheckArgsCount(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			tMP_InputField.GraphicUpdateComplete();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ActivateInputField(IntPtr L)
	{
		int result;
		try
		{
			// Self only. Any focus change comes from the wrapped method, not from this wrapper.
			ToLua.CheckArgsCount(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			tMP_InputField.ActivateInputField();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnSelect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			// Takes BaseEventData, the same broader type as OnUpdateSelected and OnDeselect.
			UnityEngine.EventSystems.BaseEventData eventData = (UnityEngine.EventSystems.BaseEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));
			tMP_InputField.OnSelect(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerClick(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			// PointerEventData is required here, so bare BaseEventData fails the check.
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			tMP_InputField.OnPointerClick(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnControlClick(IntPtr L)
	{
		int result;
		try
		{
			// Unlike the other click handler, this takes no event data, only self.
			ToLua.CheckArgsCount(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			tMP_InputField.OnControlClick();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DeactivateInputField(IntPtr L)
	{
		int result;
		try
		{
			// Self only, the counterpart of ActivateInputField.
			ToLua.CheckArgsCount(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			tMP_InputField.DeactivateInputField();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDeselect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			// Uses BaseEventData, matching OnSelect.
			UnityEngine.EventSystems.BaseEventData eventData = (UnityEngine.EventSystems.BaseEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));
			tMP_InputField.OnDeselect(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnSubmit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			// Also BaseEventData. This method wrapper is separate from the onSubmit event
			// property, which differs only in letter case.
			UnityEngine.EventSystems.BaseEventData eventData = (UnityEngine.EventSystems.BaseEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.BaseEventData));
			tMP_InputField.OnSubmit(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetGlobalPointSize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			// Lua numbers arrive as doubles, and narrowing to float can change the value slightly.
			// For example, 12.3 becomes about 12.30000019.
			float pointSize = (float)LuaDLL.luaL_checknumber(L, 2);
			tMP_InputField.SetGlobalPointSize(pointSize);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetGlobalFontAsset(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)ToLua.CheckObject(L, 1, typeof(TMPro.TMP_InputField));
			// Font assets are UnityEngine objects, so this uses CheckUnityObject rather than
			// CheckObject.
			TMPro.TMP_FontAsset fontAsset = (TMPro.TMP_FontAsset)ToLua.CheckUnityObject(L, 2, typeof(TMPro.TMP_FontAsset));
			tMP_InputField.SetGlobalFontAsset(fontAsset);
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
			// Both operands are counted, so a == comparison always arrives with exactly two slots.
			ToLua.CheckArgsCount(L, 2);
			// ToObject does not check types. A non-null value that is not a UnityEngine.Object
			// makes this cast throw, and the handler turns that into a Lua error.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Both operands are typed as UnityEngine.Object, so this uses Unity's overloaded
			// equality rather than plain reference comparison. Under that operator, a destroyed
			// object compares equal to null.
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			// Returns one result, the boolean pushed just above.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_shouldHideMobileInput(IntPtr L)
	{
		// Declared outside the try so that the catch block can tell a nil target apart from other
		// failures.
		object obj = null;
		int result;
		try
		{
			// Getters read slot 1 with ToObject and do no count or type check. A bad target only
			// shows up when the property is read.
			obj = ToLua.ToObject(L, 1);
			// If slot 1 is nil, the cast yields null and the next line throws
			// NullReferenceException. If it holds some other type, the cast itself throws
			// InvalidCastException.
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			bool shouldHideMobileInput = tMP_InputField.shouldHideMobileInput;
			// Pushed as a Lua boolean, giving one result.
			LuaDLL.lua_pushboolean(L, shouldHideMobileInput);
			result = 1;
		}
		catch (Exception e)
		{
			// With nil in slot 1, obj is null and Lua sees the fixed "attempt to index" text. A
			// wrong-typed target keeps the cast exception's own message instead.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index shouldHideMobileInput on a nil value" : e.Message);
		}
		// Returns 1 after a successful push, or the handler's count after a failure.
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_text(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			string text = tMP_InputField.text;
			// Lua receives a string value, so a string already read does not follow later edits to
			// the field.
			LuaDLL.lua_pushstring(L, text);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index text on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isFocused(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Registered with no setter, so this getter is the only access Lua has to the focus
			// state.
			bool isFocused = tMP_InputField.isFocused;
			LuaDLL.lua_pushboolean(L, isFocused);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isFocused on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_caretBlinkRate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			float caretBlinkRate = tMP_InputField.caretBlinkRate;
			// The float is widened to double without loss. For example, 0.85f reads back in Lua as
			// 0.8500000238…, not exactly 0.85.
			LuaDLL.lua_pushnumber(L, (double)caretBlinkRate);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index caretBlinkRate on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_caretWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			int caretWidth = tMP_InputField.caretWidth;
			// An integer property, pushed with lua_pushinteger so Lua sees a whole number.
			LuaDLL.lua_pushinteger(L, caretWidth);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index caretWidth on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textViewport(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			UnityEngine.RectTransform textViewport = tMP_InputField.textViewport;
			// Push hands Lua a reference to the same RectTransform, so changes made through it
			// reach the field's viewport.
			ToLua.Push(L, textViewport);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textViewport on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_textComponent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_Text textComponent = tMP_InputField.textComponent;
			// Returns the TMP_Text component itself, typed as the base text class.
			ToLua.Push(L, textComponent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textComponent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_placeholder(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			UnityEngine.UI.Graphic placeholder = tMP_InputField.placeholder;
			// Typed as Graphic, so Lua gets the placeholder through that base type.
			ToLua.Push(L, placeholder);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index placeholder on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_verticalScrollbar(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			UnityEngine.UI.Scrollbar verticalScrollbar = tMP_InputField.verticalScrollbar;
			// Pushes the Scrollbar component reference, or whatever the property returns when none
			// is assigned.
			ToLua.Push(L, verticalScrollbar);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index verticalScrollbar on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scrollSensitivity(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			float scrollSensitivity = tMP_InputField.scrollSensitivity;
			// A float widened to double, like caretBlinkRate.
			LuaDLL.lua_pushnumber(L, (double)scrollSensitivity);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scrollSensitivity on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_caretColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			UnityEngine.Color caretColor = tMP_InputField.caretColor;
			// Color is a struct, so Lua gets a copy. Changing it in Lua has no effect until it is
			// assigned back through the setter.
			ToLua.Push(L, caretColor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index caretColor on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_customCaretColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			bool customCaretColor = tMP_InputField.customCaretColor;
			// A boolean property, returned as one Lua boolean.
			LuaDLL.lua_pushboolean(L, customCaretColor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index customCaretColor on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_selectionColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			UnityEngine.Color selectionColor = tMP_InputField.selectionColor;
			// Also a value copy, like caretColor, so edits in Lua must be assigned back.
			ToLua.Push(L, selectionColor);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index selectionColor on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onEndEdit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_InputField.SubmitEvent onEndEdit = tMP_InputField.onEndEdit;
			// UnityEvent types are plain managed objects and go through PushObject. Lua gets a
			// handle to the field's current event object, not a copy.
			ToLua.PushObject(L, onEndEdit);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onEndEdit on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onSubmit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_InputField.SubmitEvent onSubmit = tMP_InputField.onSubmit;
			// Same handling as onEndEdit; both properties share the SubmitEvent type.
			ToLua.PushObject(L, onSubmit);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onSubmit on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onSelect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_InputField.SelectionEvent onSelect = tMP_InputField.onSelect;
			// SelectionEvent type, pushed as a managed object like the submit events.
			ToLua.PushObject(L, onSelect);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onSelect on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onDeselect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_InputField.SelectionEvent onDeselect = tMP_InputField.onDeselect;
			// Shares the SelectionEvent type with onSelect.
			ToLua.PushObject(L, onDeselect);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onDeselect on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onTextSelection(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_InputField.TextSelectionEvent onTextSelection = tMP_InputField.onTextSelection;
			// TextSelectionEvent type, shared with onEndTextSelection below.
			ToLua.PushObject(L, onTextSelection);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onTextSelection on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onEndTextSelection(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_InputField.TextSelectionEvent onEndTextSelection = tMP_InputField.onEndTextSelection;
			// Pushed with PushObject, like the other event properties.
			ToLua.PushObject(L, onEndTextSelection);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onEndTextSelection on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onValueChanged(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_InputField.OnChangeEvent onValueChanged = tMP_InputField.onValueChanged;
			// OnChangeEvent type, the only event property here with that type.
			ToLua.PushObject(L, onValueChanged);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onValueChanged on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onValidateInput(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_InputField.OnValidateInput onValidateInput = tMP_InputField.onValidateInput;
			// Delegates go through Push rather than PushObject, so Lua receives the delegate
			// currently held by the property.
			ToLua.Push(L, onValidateInput);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onValidateInput on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_characterLimit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			int characterLimit = tMP_InputField.characterLimit;
			// An integer limit, pushed as a whole number.
			LuaDLL.lua_pushinteger(L, characterLimit);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index characterLimit on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pointSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			float pointSize = tMP_InputField.pointSize;
			// A float property widened to double. The setter narrows it back, so a round trip can
			// change the lowest bits.
			LuaDLL.lua_pushnumber(L, (double)pointSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index pointSize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fontAsset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_FontAsset fontAsset = tMP_InputField.fontAsset;
			// The font asset is a Unity object and is pushed by reference.
			ToLua.Push(L, fontAsset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index fontAsset on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onFocusSelectAll(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			bool onFocusSelectAll = tMP_InputField.onFocusSelectAll;
			// A boolean flag returned as is.
			LuaDLL.lua_pushboolean(L, onFocusSelectAll);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onFocusSelectAll on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_resetOnDeActivation(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			bool resetOnDeActivation = tMP_InputField.resetOnDeActivation;
			// Another boolean flag with the same handling.
			LuaDLL.lua_pushboolean(L, resetOnDeActivation);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index resetOnDeActivation on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_restoreOriginalTextOnEscape(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			bool restoreOriginalTextOnEscape = tMP_InputField.restoreOriginalTextOnEscape;
			// A boolean, read the same way as the flags above.
			LuaDLL.lua_pushboolean(L, restoreOriginalTextOnEscape);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index restoreOriginalTextOnEscape on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isRichTextEditingAllowed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			bool isRichTextEditingAllowed = tMP_InputField.isRichTextEditingAllowed;
			// A boolean, returned unchanged.
			LuaDLL.lua_pushboolean(L, isRichTextEditingAllowed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isRichTextEditingAllowed on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_contentType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_InputField.ContentType contentType = tMP_InputField.contentType;
			// The enum is pushed with Push, so Lua receives the binding layer's form for this enum
			// type. set_contentType casts that object back.
			ToLua.Push(L, contentType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index contentType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lineType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_InputField.LineType lineType = tMP_InputField.lineType;
			// An enum, handled like contentType.
			ToLua.Push(L, lineType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index lineType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_inputType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_InputField.InputType inputType = tMP_InputField.inputType;
			// An enum, handled like contentType.
			ToLua.Push(L, inputType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index inputType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_keyboardType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			UnityEngine.TouchScreenKeyboardType keyboardType = tMP_InputField.keyboardType;
			// A UnityEngine enum, not a TMP one, but pushed the same way.
			ToLua.Push(L, keyboardType);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index keyboardType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_characterValidation(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_InputField.CharacterValidation characterValidation = tMP_InputField.characterValidation;
			// An enum, pushed like the other enum properties.
			ToLua.Push(L, characterValidation);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index characterValidation on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_inputValidator(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			TMPro.TMP_InputValidator inputValidator = tMP_InputField.inputValidator;
			// The validator is a Unity object reference, matching the CheckUnityObject call in its
			// setter.
			ToLua.Push(L, inputValidator);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index inputValidator on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_readOnly(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			bool readOnly = tMP_InputField.readOnly;
			// A boolean flag.
			LuaDLL.lua_pushboolean(L, readOnly);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index readOnly on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_richText(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			bool richText = tMP_InputField.richText;
			// A boolean flag, separate from isRichTextEditingAllowed.
			LuaDLL.lua_pushboolean(L, richText);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index richText on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_multiLine(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			bool multiLine = tMP_InputField.multiLine;
			// Read-only from Lua; the value comes from the field's own property.
			LuaDLL.lua_pushboolean(L, multiLine);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index multiLine on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_asteriskChar(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			char asteriskChar = tMP_InputField.asteriskChar;
			// The char goes to Lua as its UTF-16 code unit number, not as a one-character string.
			// set_asteriskChar takes the same number form, so the value round-trips.
			LuaDLL.lua_pushnumber(L, (double)asteriskChar);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index asteriskChar on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_wasCanceled(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			bool wasCanceled = tMP_InputField.wasCanceled;
			// Read-only from Lua, with no setter registered.
			LuaDLL.lua_pushboolean(L, wasCanceled);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index wasCanceled on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_caretPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			int caretPosition = tMP_InputField.caretPosition;
			// An integer position, pushed as a whole number.
			LuaDLL.lua_pushinteger(L, caretPosition);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index caretPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_selectionAnchorPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			int selectionAnchorPosition = tMP_InputField.selectionAnchorPosition;
			// An integer index, as with caretPosition.
			LuaDLL.lua_pushinteger(L, selectionAnchorPosition);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index selectionAnchorPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_selectionFocusPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			int selectionFocusPosition = tMP_InputField.selectionFocusPosition;
			// An integer, read the same way as the anchor position.
			LuaDLL.lua_pushinteger(L, selectionFocusPosition);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index selectionFocusPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stringPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			int stringPosition = tMP_InputField.stringPosition;
			// The string-based counterpart of caretPosition, also an integer.
			LuaDLL.lua_pushinteger(L, stringPosition);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index stringPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_selectionStringAnchorPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			int selectionStringAnchorPosition = tMP_InputField.selectionStringAnchorPosition;
			// The string-based counterpart of selectionAnchorPosition.
			LuaDLL.lua_pushinteger(L, selectionStringAnchorPosition);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index selectionStringAnchorPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_selectionStringFocusPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			int selectionStringFocusPosition = tMP_InputField.selectionStringFocusPosition;
			// The string-based counterpart of selectionFocusPosition.
			LuaDLL.lua_pushinteger(L, selectionStringFocusPosition);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index selectionStringFocusPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_shouldHideMobileInput(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Setters read the target the same way getters do. The assigned value sits in slot 2
			// because Lua calls the setter with the object and then the value.
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Reads slot 2 as a boolean before anything on the field is changed.
			bool shouldHideMobileInput = LuaDLL.luaL_checkboolean(L, 2);
			tMP_InputField.shouldHideMobileInput = shouldHideMobileInput;
			// A setter returns no values to Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index shouldHideMobileInput on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_text(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// CheckString reads the assigned value from slot 2 as a string.
			string text = ToLua.CheckString(L, 2);
			// The assignment goes through the property, not a field, so TMP_InputField's own
			// setter logic runs just as when text is set from C#.
			tMP_InputField.text = text;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index text on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_caretBlinkRate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Narrowed from double to float, so 0.3 is stored as about 0.30000001.
			float caretBlinkRate = (float)LuaDLL.luaL_checknumber(L, 2);
			tMP_InputField.caretBlinkRate = caretBlinkRate;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index caretBlinkRate on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_caretWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// The cast to int truncates toward zero, so 2.9 becomes 2 and -1.5 becomes -1.
			int caretWidth = (int)LuaDLL.luaL_checknumber(L, 2);
			tMP_InputField.caretWidth = caretWidth;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index caretWidth on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textViewport(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// RectTransform is a Unity object, so this uses CheckUnityObject, as does every
			// component and asset setter here.
			UnityEngine.RectTransform textViewport = (UnityEngine.RectTransform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.RectTransform));
			tMP_InputField.textViewport = textViewport;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textViewport on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_textComponent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Must be a TMP_Text or a subclass of it to pass the check.
			TMPro.TMP_Text textComponent = (TMPro.TMP_Text)ToLua.CheckUnityObject(L, 2, typeof(TMPro.TMP_Text));
			tMP_InputField.textComponent = textComponent;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index textComponent on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_placeholder(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Accepts any Graphic, the same type the getter returns.
			UnityEngine.UI.Graphic placeholder = (UnityEngine.UI.Graphic)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Graphic));
			tMP_InputField.placeholder = placeholder;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index placeholder on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_verticalScrollbar(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Checked against Scrollbar before the assignment.
			UnityEngine.UI.Scrollbar verticalScrollbar = (UnityEngine.UI.Scrollbar)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Scrollbar));
			tMP_InputField.verticalScrollbar = verticalScrollbar;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index verticalScrollbar on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_scrollSensitivity(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Narrowed to float, like caretBlinkRate.
			float scrollSensitivity = (float)LuaDLL.luaL_checknumber(L, 2);
			tMP_InputField.scrollSensitivity = scrollSensitivity;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scrollSensitivity on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_caretColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Uses ToColor rather than a Check call, so this method makes no type check of its own
			// on slot 2.
			UnityEngine.Color caretColor = ToLua.ToColor(L, 2);
			tMP_InputField.caretColor = caretColor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index caretColor on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_customCaretColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Boolean flag, read from slot 2.
			bool customCaretColor = LuaDLL.luaL_checkboolean(L, 2);
			tMP_InputField.customCaretColor = customCaretColor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index customCaretColor on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_selectionColor(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Converted with ToColor, like caretColor.
			UnityEngine.Color selectionColor = ToLua.ToColor(L, 2);
			tMP_InputField.selectionColor = selectionColor;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index selectionColor on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onEndEdit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Assigns a whole SubmitEvent object. It does not add to the listeners of the event
			// currently held.
			TMPro.TMP_InputField.SubmitEvent onEndEdit = (TMPro.TMP_InputField.SubmitEvent)ToLua.CheckObject(L, 2, typeof(TMPro.TMP_InputField.SubmitEvent));
			tMP_InputField.onEndEdit = onEndEdit;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onEndEdit on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onSubmit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Replaces the SubmitEvent object, like onEndEdit.
			TMPro.TMP_InputField.SubmitEvent onSubmit = (TMPro.TMP_InputField.SubmitEvent)ToLua.CheckObject(L, 2, typeof(TMPro.TMP_InputField.SubmitEvent));
			tMP_InputField.onSubmit = onSubmit;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onSubmit on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onSelect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Needs a SelectionEvent instance in slot 2.
			TMPro.TMP_InputField.SelectionEvent onSelect = (TMPro.TMP_InputField.SelectionEvent)ToLua.CheckObject(L, 2, typeof(TMPro.TMP_InputField.SelectionEvent));
			tMP_InputField.onSelect = onSelect;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onSelect on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onDeselect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Also takes a SelectionEvent instance.
			TMPro.TMP_InputField.SelectionEvent onDeselect = (TMPro.TMP_InputField.SelectionEvent)ToLua.CheckObject(L, 2, typeof(TMPro.TMP_InputField.SelectionEvent));
			tMP_InputField.onDeselect = onDeselect;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onDeselect on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onTextSelection(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Needs a TextSelectionEvent instance.
			TMPro.TMP_InputField.TextSelectionEvent onTextSelection = (TMPro.TMP_InputField.TextSelectionEvent)ToLua.CheckObject(L, 2, typeof(TMPro.TMP_InputField.TextSelectionEvent));
			tMP_InputField.onTextSelection = onTextSelection;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onTextSelection on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onEndTextSelection(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Replaces the TextSelectionEvent object for the end of a selection.
			TMPro.TMP_InputField.TextSelectionEvent onEndTextSelection = (TMPro.TMP_InputField.TextSelectionEvent)ToLua.CheckObject(L, 2, typeof(TMPro.TMP_InputField.TextSelectionEvent));
			tMP_InputField.onEndTextSelection = onEndTextSelection;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onEndTextSelection on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onValueChanged(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Needs an OnChangeEvent instance and assigns it whole.
			TMPro.TMP_InputField.OnChangeEvent onValueChanged = (TMPro.TMP_InputField.OnChangeEvent)ToLua.CheckObject(L, 2, typeof(TMPro.TMP_InputField.OnChangeEvent));
			tMP_InputField.onValueChanged = onValueChanged;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onValueChanged on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onValidateInput(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Starts as null and gets one of two values from the branches below.
			TMPro.TMP_InputField.OnValidateInput onValidateInput = null;
			// Dispatches on the Lua type of slot 2 so that one setter handles both accepted forms.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			// Any value that is not a Lua function is treated as an existing delegate object, such
			// as one built by the OnValidateInput constructor.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				// For this branch, slot 2 must already hold an OnValidateInput delegate.
				onValidateInput = (TMPro.TMP_InputField.OnValidateInput)ToLua.CheckObject(L, 2, typeof(TMPro.TMP_InputField.OnValidateInput));
			}
			else
			{
				// A raw Lua function is taken as a LuaFunction reference.
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// DelegateFactory wraps the Lua function in a delegate of the required type, so
				// assigning field.onValidateInput = function(...) end works without calling the
				// constructor first.
				onValidateInput = (DelegateFactory.CreateDelegate(typeof(TMPro.TMP_InputField.OnValidateInput), func) as TMPro.TMP_InputField.OnValidateInput);
			}
			// Either branch ends here, so both forms replace the validator the same way.
			tMP_InputField.onValidateInput = onValidateInput;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onValidateInput on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_characterLimit(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Truncated toward zero, so 10.8 sets a limit of 10.
			int characterLimit = (int)LuaDLL.luaL_checknumber(L, 2);
			tMP_InputField.characterLimit = characterLimit;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index characterLimit on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pointSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Narrowed to float before assignment.
			float pointSize = (float)LuaDLL.luaL_checknumber(L, 2);
			tMP_InputField.pointSize = pointSize;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index pointSize on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fontAsset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Goes through the fontAsset property; SetGlobalFontAsset is a separate method
			// wrapper.
			TMPro.TMP_FontAsset fontAsset = (TMPro.TMP_FontAsset)ToLua.CheckUnityObject(L, 2, typeof(TMPro.TMP_FontAsset));
			tMP_InputField.fontAsset = fontAsset;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index fontAsset on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onFocusSelectAll(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Boolean flag, read from slot 2.
			bool onFocusSelectAll = LuaDLL.luaL_checkboolean(L, 2);
			tMP_InputField.onFocusSelectAll = onFocusSelectAll;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onFocusSelectAll on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_resetOnDeActivation(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Boolean flag, read from slot 2.
			bool resetOnDeActivation = LuaDLL.luaL_checkboolean(L, 2);
			tMP_InputField.resetOnDeActivation = resetOnDeActivation;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index resetOnDeActivation on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_restoreOriginalTextOnEscape(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Boolean flag, read from slot 2.
			bool restoreOriginalTextOnEscape = LuaDLL.luaL_checkboolean(L, 2);
			tMP_InputField.restoreOriginalTextOnEscape = restoreOriginalTextOnEscape;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index restoreOriginalTextOnEscape on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isRichTextEditingAllowed(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Boolean flag, read from slot 2.
			bool isRichTextEditingAllowed = LuaDLL.luaL_checkboolean(L, 2);
			tMP_InputField.isRichTextEditingAllowed = isRichTextEditingAllowed;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isRichTextEditingAllowed on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_contentType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Unboxes the object from slot 2 into ContentType, the reverse of get_contentType.
			TMPro.TMP_InputField.ContentType contentType = (TMPro.TMP_InputField.ContentType)ToLua.CheckObject(L, 2, typeof(TMPro.TMP_InputField.ContentType));
			tMP_InputField.contentType = contentType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index contentType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lineType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Unboxes into LineType. There is no multiLine setter, so this is the only line
			// setting Lua can change.
			TMPro.TMP_InputField.LineType lineType = (TMPro.TMP_InputField.LineType)ToLua.CheckObject(L, 2, typeof(TMPro.TMP_InputField.LineType));
			tMP_InputField.lineType = lineType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index lineType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_inputType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Unboxes into InputType.
			TMPro.TMP_InputField.InputType inputType = (TMPro.TMP_InputField.InputType)ToLua.CheckObject(L, 2, typeof(TMPro.TMP_InputField.InputType));
			tMP_InputField.inputType = inputType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index inputType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_keyboardType(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Unboxes into the UnityEngine keyboard enum.
			UnityEngine.TouchScreenKeyboardType keyboardType = (UnityEngine.TouchScreenKeyboardType)ToLua.CheckObject(L, 2, typeof(UnityEngine.TouchScreenKeyboardType));
			tMP_InputField.keyboardType = keyboardType;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index keyboardType on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_characterValidation(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Unboxes into CharacterValidation.
			TMPro.TMP_InputField.CharacterValidation characterValidation = (TMPro.TMP_InputField.CharacterValidation)ToLua.CheckObject(L, 2, typeof(TMPro.TMP_InputField.CharacterValidation));
			tMP_InputField.characterValidation = characterValidation;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index characterValidation on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_inputValidator(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// The validator is a Unity object, so it is checked with CheckUnityObject.
			TMPro.TMP_InputValidator inputValidator = (TMPro.TMP_InputValidator)ToLua.CheckUnityObject(L, 2, typeof(TMPro.TMP_InputValidator));
			tMP_InputField.inputValidator = inputValidator;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index inputValidator on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_readOnly(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Boolean flag, read from slot 2.
			bool readOnly = LuaDLL.luaL_checkboolean(L, 2);
			tMP_InputField.readOnly = readOnly;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index readOnly on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_richText(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Boolean flag, read from slot 2.
			bool richText = LuaDLL.luaL_checkboolean(L, 2);
			tMP_InputField.richText = richText;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index richText on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_asteriskChar(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Two casts: the double is first truncated to ushort and then reinterpreted as a
			// UTF-16 char. For example, 65.7 becomes 65 and then the char with code 65.
			char asteriskChar = (char)(ushort)LuaDLL.luaL_checknumber(L, 2);
			tMP_InputField.asteriskChar = asteriskChar;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index asteriskChar on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_caretPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Fractions truncate, so 4.99 sets the property to 4.
			int caretPosition = (int)LuaDLL.luaL_checknumber(L, 2);
			tMP_InputField.caretPosition = caretPosition;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index caretPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_selectionAnchorPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Truncated toward zero, like caretPosition.
			int selectionAnchorPosition = (int)LuaDLL.luaL_checknumber(L, 2);
			tMP_InputField.selectionAnchorPosition = selectionAnchorPosition;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index selectionAnchorPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_selectionFocusPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Truncated toward zero, like caretPosition.
			int selectionFocusPosition = (int)LuaDLL.luaL_checknumber(L, 2);
			tMP_InputField.selectionFocusPosition = selectionFocusPosition;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index selectionFocusPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_stringPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Truncated to int, the string-based counterpart of caretPosition.
			int stringPosition = (int)LuaDLL.luaL_checknumber(L, 2);
			tMP_InputField.stringPosition = stringPosition;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index stringPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_selectionStringAnchorPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Truncated to int before assignment.
			int selectionStringAnchorPosition = (int)LuaDLL.luaL_checknumber(L, 2);
			tMP_InputField.selectionStringAnchorPosition = selectionStringAnchorPosition;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index selectionStringAnchorPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_selectionStringFocusPosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			TMPro.TMP_InputField tMP_InputField = (TMPro.TMP_InputField)obj;
			// Truncated to int before assignment.
			int selectionStringFocusPosition = (int)LuaDLL.luaL_checknumber(L, 2);
			tMP_InputField.selectionStringFocusPosition = selectionStringFocusPosition;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index selectionStringFocusPosition on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TMPro_TMP_InputField_OnValidateInput(IntPtr L)
	{
		int result;
		try
		{
			// Counts the arguments actually passed, because this constructor accepts one or two
			// and does no fixed-count check.
			int num = LuaDLL.lua_gettop(L);
			// Slot 1 must hold the Lua function in both forms.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			// With exactly one argument, the delegate calls the function with no self table.
			if (num == 1)
			{
				// The plain form of the delegate wraps only the function.
				TMPro.TMP_InputField.OnValidateInput d = DelegateFactory.CreateDelegate(typeof(TMPro.TMP_InputField.OnValidateInput), func) as TMPro.TMP_InputField.OnValidateInput;
				ToLua.Push(L, d);
			}
			else
			{
				// With two or more arguments, slot 2 must be a table. Anything past slot 2 is
				// never read.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				// Binding the table as self lets a method defined in Lua be called with its object
				// when the delegate fires.
				TMPro.TMP_InputField.OnValidateInput d2 = DelegateFactory.CreateDelegate(typeof(TMPro.TMP_InputField.OnValidateInput), func, self) as TMPro.TMP_InputField.OnValidateInput;
				// Either branch pushes exactly one delegate.
				ToLua.Push(L, d2);
			}
			// One result: the new delegate, ready to assign to onValidateInput.
			result = 1;
		}
		catch (Exception e)
		{
			// A missing function, a non-table second argument or a factory failure all end up here
			// as a Lua error.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}

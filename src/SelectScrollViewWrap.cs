/*
 * Exposes the SelectScrollView component to Lua scripts through the ToLua binding layer. Register
 * opens a class entry whose base is MonoBehaviour, binds seven methods plus the equality and
 * tostring metamethods, and pairs a getter and a setter for each of ten members before closing the
 * entry. Every bound function is a static LuaCSFunction that reads its arguments from the Lua
 * stack, with the SelectScrollView at index 1, forwards the call to the component, pushes any
 * result and returns how many values it pushed. Each one catches managed exceptions and hands them
 * to toluaL_exception, so they reach the script as Lua errors instead of escaping into native
 * code.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no state. Its members are static callbacks that Register installs, so the class is never
/// needed as an instance for the binding to work.
/// </summary>
public class SelectScrollViewWrap
{
    public SelectScrollViewWrap()
    {
    }

    /// <summary>
    /// Builds the Lua-side class table. Every RegFunction and RegVar call must sit between
    /// BeginClass and EndClass, because they attach to whichever class is currently open.
    /// </summary>
    public static void Register(LuaState L)
    {
        // Naming MonoBehaviour as the base lets scripts reach inherited members through this same
        // table.
        L.BeginClass(typeof(SelectScrollView), typeof(UnityEngine.MonoBehaviour), null);
        // The Lua names match the C# method names, so a script calls view:clear() and the colon
        // places the view at stack index 1.
        L.RegFunction("clear", new LuaCSFunction(SelectScrollViewWrap.clear));
        L.RegFunction("ForceInitUI", new LuaCSFunction(SelectScrollViewWrap.ForceInitUI));
        L.RegFunction("OnBeginDrag", new LuaCSFunction(SelectScrollViewWrap.OnBeginDrag));
        L.RegFunction("OnDrag", new LuaCSFunction(SelectScrollViewWrap.OnDrag));
        L.RegFunction("OnEndDrag", new LuaCSFunction(SelectScrollViewWrap.OnEndDrag));
        L.RegFunction("SetCurrentOffset", new LuaCSFunction(SelectScrollViewWrap.SetCurrentOffset));
        L.RegFunction("SetIndex", new LuaCSFunction(SelectScrollViewWrap.SetIndex));
        // Maps Lua's == on two wrapped views to op_Equality instead of raw userdata identity.
        L.RegFunction("__eq", new LuaCSFunction(SelectScrollViewWrap.op_Equality));
        // Reuses ToLua's generic tostring handler rather than a wrapper from this class.
        L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));

        // RegVar pairs a getter and a setter, so reading view.midOffset calls get_midOffset and
        // assigning to it calls set_midOffset.
        L.RegVar("midOffset", new LuaCSFunction(SelectScrollViewWrap.get_midOffset), new LuaCSFunction(SelectScrollViewWrap.set_midOffset));
        L.RegVar("isHorizontal", new LuaCSFunction(SelectScrollViewWrap.get_isHorizontal), new LuaCSFunction(SelectScrollViewWrap.set_isHorizontal));
        L.RegVar("isLoop", new LuaCSFunction(SelectScrollViewWrap.get_isLoop), new LuaCSFunction(SelectScrollViewWrap.set_isLoop));
        L.RegVar("needSlider", new LuaCSFunction(SelectScrollViewWrap.get_needSlider), new LuaCSFunction(SelectScrollViewWrap.set_needSlider));
        L.RegVar("sliderOffset", new LuaCSFunction(SelectScrollViewWrap.get_sliderOffset), new LuaCSFunction(SelectScrollViewWrap.set_sliderOffset));
        L.RegVar("interval", new LuaCSFunction(SelectScrollViewWrap.get_interval), new LuaCSFunction(SelectScrollViewWrap.set_interval));
        L.RegVar("curIndex", new LuaCSFunction(SelectScrollViewWrap.get_curIndex), new LuaCSFunction(SelectScrollViewWrap.set_curIndex));
        // Both callback members are registered as read-write, so a script can install its own
        // function as the handler.
        L.RegVar("OnEndCallBack", new LuaCSFunction(SelectScrollViewWrap.get_OnEndCallBack), new LuaCSFunction(SelectScrollViewWrap.set_OnEndCallBack));
        L.RegVar("MoveFinishCallBack", new LuaCSFunction(SelectScrollViewWrap.get_MoveFinishCallBack), new LuaCSFunction(SelectScrollViewWrap.set_MoveFinishCallBack));
        L.RegVar("fIndex", new LuaCSFunction(SelectScrollViewWrap.get_fIndex), new LuaCSFunction(SelectScrollViewWrap.set_fIndex));
        // Closes the class opened by BeginClass. Registration for another type can only start
        // after this call.
        L.EndClass();
    }

    /// <summary>
    /// Calls SelectScrollView.clear. It expects exactly one Lua argument, the view itself, and
    /// pushes nothing back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int clear(IntPtr L)
    {
        int result;
        try
        {
            // Raises a Lua error if the argument count differs, so view.clear() without the colon
            // (zero arguments) fails here instead of reaching the component.
            ToLua.CheckArgsCount(L, 1);
            // CheckObject raises an error when slot 1 is not a SelectScrollView, so the cast that
            // follows is not the point where a type mismatch is found.
            SelectScrollView selectScrollView = (SelectScrollView)ToLua.CheckObject(L, 1, typeof(SelectScrollView));
            selectScrollView.clear();
            // Zero tells Lua that no return values were pushed.
            result = 0;
        }
        catch (Exception e)
        {
            // Turns the exception into a Lua error. The value returned here is what the native
            // caller receives.
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Forwards to ForceInitUI with no extra arguments and no return values. Its checks match the
    /// ones in clear.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ForceInitUI(IntPtr L)
    {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)ToLua.CheckObject(L, 1, typeof(SelectScrollView));
            selectScrollView.ForceInitUI();
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Lets Lua drive the drag start directly. It takes the view plus a PointerEventData, for two
    /// arguments in total.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OnBeginDrag(IntPtr L)
    {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 2);
            SelectScrollView selectScrollView = (SelectScrollView)ToLua.CheckObject(L, 1, typeof(SelectScrollView));
            // Only a wrapped PointerEventData is accepted. A Lua table with the same fields fails
            // the CheckObject type test.
            UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
            selectScrollView.OnBeginDrag(eventData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Forwards a drag update. It keeps the same two-argument shape as OnBeginDrag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OnDrag(IntPtr L)
    {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 2);
            SelectScrollView selectScrollView = (SelectScrollView)ToLua.CheckObject(L, 1, typeof(SelectScrollView));
            UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
            selectScrollView.OnDrag(eventData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Forwards the drag end with a PointerEventData. It pushes nothing back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int OnEndDrag(IntPtr L)
    {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 2);
            SelectScrollView selectScrollView = (SelectScrollView)ToLua.CheckObject(L, 1, typeof(SelectScrollView));
            UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
            selectScrollView.OnEndDrag(eventData);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Passes a numeric offset to SetCurrentOffset.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetCurrentOffset(IntPtr L)
    {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 2);
            SelectScrollView selectScrollView = (SelectScrollView)ToLua.CheckObject(L, 1, typeof(SelectScrollView));
            // Lua numbers arrive as doubles, and the cast to int truncates toward zero. For
            // example, 2.9 becomes 2 and -1.5 becomes -1.
            int pOffset = (int)LuaDLL.luaL_checknumber(L, 2);
            selectScrollView.SetCurrentOffset(pOffset);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Calls SetIndex with an index and a force flag. Exactly three arguments are required,
    /// counting the view.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetIndex(IntPtr L)
    {
        int result;
        try
        {
            // Because the count must be exactly 3, leaving out the flag is an error and does not
            // default it to false.
            ToLua.CheckArgsCount(L, 3);
            SelectScrollView selectScrollView = (SelectScrollView)ToLua.CheckObject(L, 1, typeof(SelectScrollView));
            // Truncates the same way as SetCurrentOffset, so an index of 3.7 selects 3.
            int index = (int)LuaDLL.luaL_checknumber(L, 2);
            // The flag is read through LuaDLL's boolean check rather than Lua truthiness.
            bool force = LuaDLL.luaL_checkboolean(L, 3);
            selectScrollView.SetIndex(index, force);
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Backs the __eq metamethod. It always pushes one boolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int op_Equality(IntPtr L)
    {
        int result;
        try
        {
            ToLua.CheckArgsCount(L, 2);
            // ToObject does no type check. An operand that is not a UnityEngine.Object makes the
            // cast throw, and the catch reports that as a Lua error.
            UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
            // Uses UnityEngine.Object's overloaded ==. Two references to the same component
            // compare equal, and a destroyed component compares equal to null.
            bool b = lhs == rhs;
            LuaDLL.lua_pushboolean(L, b);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Getter for midOffset. It pushes the Vector2 as one value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_midOffset(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            // ToObject does no type check. A nil self yields null, so the member access throws and
            // the catch reports it as an index on a nil value.
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            UnityEngine.Vector2 midOffset = selectScrollView.midOffset;
            // Vector2 is a struct, so the value the script receives is a copy. Changing it in Lua
            // leaves the view's field unchanged until it is assigned back through the setter.
            ToLua.Push(L, midOffset);
            result = 1;
        }
        catch (Exception e)
        {
            // The message depends on obj: null produces the fixed nil-index text, while a
            // wrong-typed self keeps the exception's own message, such as an invalid cast.
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index midOffset on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Getter for isHorizontal. It pushes a Lua boolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_isHorizontal(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            bool isHorizontal = selectScrollView.isHorizontal;
            LuaDLL.lua_pushboolean(L, isHorizontal);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isHorizontal on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Getter for isLoop. It pushes a Lua boolean and follows the same nil handling as the other
    /// getters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_isLoop(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            bool isLoop = selectScrollView.isLoop;
            LuaDLL.lua_pushboolean(L, isLoop);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isLoop on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Getter for needSlider. It pushes a Lua boolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_needSlider(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            bool needSlider = selectScrollView.needSlider;
            LuaDLL.lua_pushboolean(L, needSlider);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index needSlider on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Getter for sliderOffset. It pushes one number.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_sliderOffset(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            float sliderOffset = selectScrollView.sliderOffset;
            // Widening float to double is exact, so the script sees the stored float value without
            // rounding.
            LuaDLL.lua_pushnumber(L, (double)sliderOffset);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index sliderOffset on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Getter for interval. It widens the float to a Lua number the same way as sliderOffset.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_interval(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            float interval = selectScrollView.interval;
            LuaDLL.lua_pushnumber(L, (double)interval);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index interval on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Getter for curIndex. It pushes one integer.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_curIndex(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            int curIndex = selectScrollView.curIndex;
            // Uses pushinteger rather than pushnumber because the member is an int.
            LuaDLL.lua_pushinteger(L, curIndex);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index curIndex on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Getter for OnEndCallBack. It pushes the Action&lt;int&gt; as one value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_OnEndCallBack(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            Action<int> onEndCallBack = selectScrollView.OnEndCallBack;
            // Casting to Delegate selects the Push overload for delegates, so the handler goes to
            // Lua as a wrapped callable object.
            ToLua.Push(L, (Delegate)onEndCallBack);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index OnEndCallBack on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Getter for MoveFinishCallBack. It pushes the parameterless Action the same way as
    /// OnEndCallBack.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_MoveFinishCallBack(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            Action moveFinishCallBack = selectScrollView.MoveFinishCallBack;
            ToLua.Push(L, (Delegate)moveFinishCallBack);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index MoveFinishCallBack on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Getter for fIndex. It pushes the float as one Lua number.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_fIndex(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            float fIndex = selectScrollView.fIndex;
            LuaDLL.lua_pushnumber(L, (double)fIndex);
            result = 1;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index fIndex on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Setter for midOffset. The view is at index 1 and the new value is at index 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_midOffset(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            // Reads slot 2 as a Vector2 through ToLua's conversion and stores the result whole.
            UnityEngine.Vector2 midOffset = ToLua.ToVector2(L, 2);
            selectScrollView.midOffset = midOffset;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index midOffset on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Setter for isHorizontal. It takes the new value from slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isHorizontal(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            // The value goes through LuaDLL's boolean check, so a number or string in slot 2 does
            // not count as true.
            bool isHorizontal = LuaDLL.luaL_checkboolean(L, 2);
            selectScrollView.isHorizontal = isHorizontal;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isHorizontal on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Setter for isLoop. It reads and checks the boolean the same way as set_isHorizontal.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_isLoop(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            bool isLoop = LuaDLL.luaL_checkboolean(L, 2);
            selectScrollView.isLoop = isLoop;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isLoop on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Setter for needSlider. It reads a checked boolean from slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_needSlider(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            bool needSlider = LuaDLL.luaL_checkboolean(L, 2);
            selectScrollView.needSlider = needSlider;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index needSlider on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Setter for sliderOffset. A non-number in slot 2 raises a Lua error through luaL_checknumber.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_sliderOffset(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            // Narrowing the Lua double to float can round it. A value such as 0.1 is stored as the
            // nearest float.
            float sliderOffset = (float)LuaDLL.luaL_checknumber(L, 2);
            selectScrollView.sliderOffset = sliderOffset;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index sliderOffset on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Setter for interval. It reads and narrows the number the same way as set_sliderOffset.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_interval(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            float interval = (float)LuaDLL.luaL_checknumber(L, 2);
            selectScrollView.interval = interval;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index interval on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Setter for curIndex. It writes the field directly, while SetIndex passes the index through
    /// the component's own method along with a force flag.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_curIndex(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            // Truncates toward zero, so assigning 4.8 stores 4.
            int curIndex = (int)LuaDLL.luaL_checknumber(L, 2);
            selectScrollView.curIndex = curIndex;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index curIndex on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Setter for OnEndCallBack. It accepts either a Lua function or an Action&lt;int&gt; object
    /// that is already wrapped.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_OnEndCallBack(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            Action<int> onEndCallBack = null;
            // The type of slot 2 decides how the delegate is built.
            LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
            if (luaTypes != LuaTypes.LUA_TFUNCTION)
            {
                // Anything that is not a Lua function must already be an Action<int> userdata, or
                // CheckObject raises an error.
                onEndCallBack = (Action<int>)ToLua.CheckObject(L, 2, typeof(Action<int>));
            }
            else
            {
                // A plain Lua function is first turned into a LuaFunction reference, then wrapped
                // by DelegateFactory as an Action<int>.
                LuaFunction func = ToLua.ToLuaFunction(L, 2);
                onEndCallBack = (DelegateFactory.CreateDelegate(typeof(Action<int>), func) as Action<int>);
            }
            // Replaces any handler set before. Delegates attached earlier are not combined with
            // the new one.
            selectScrollView.OnEndCallBack = onEndCallBack;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index OnEndCallBack on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Setter for MoveFinishCallBack. It follows the same two paths as set_OnEndCallBack, but for a
    /// parameterless Action.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_MoveFinishCallBack(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            Action moveFinishCallBack = null;
            LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
            if (luaTypes != LuaTypes.LUA_TFUNCTION)
            {
                moveFinishCallBack = (Action)ToLua.CheckObject(L, 2, typeof(Action));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 2);
                // DelegateFactory builds the delegate for the Action type, and the as-cast yields
                // null if it produces some other delegate type.
                moveFinishCallBack = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
            }
            selectScrollView.MoveFinishCallBack = moveFinishCallBack;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index MoveFinishCallBack on a nil value");
        }
        return result;
    }

    /// <summary>
    /// Setter for fIndex. It narrows the Lua number to float before storing it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_fIndex(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SelectScrollView selectScrollView = (SelectScrollView)obj;
            // A non-number in slot 2 raises a Lua error, and a fractional value like 2.5 is kept
            // because fIndex is a float.
            float fIndex = (float)LuaDLL.luaL_checknumber(L, 2);
            selectScrollView.fIndex = fIndex;
            result = 0;
        }
        catch (Exception e)
        {
            result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index fIndex on a nil value");
        }
        return result;
    }
}

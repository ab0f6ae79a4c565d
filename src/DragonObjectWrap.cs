/*
 * Lets Lua construct a plain DragonObject with DragonObject.New() and print it through ToLua's
 * string conversion.
 */
using System;
using LuaInterface;

public class DragonObjectWrap {
    public DragonObjectWrap() {
    }

    public static void Register(LuaState L) {
        L.BeginClass(typeof(DragonObject), typeof(System.Object), null);
        L.RegFunction("New", _CreateDragonObject);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateDragonObject(IntPtr L) {
        try {
            int count = LuaDLL.lua_gettop(L);

            // Only the parameterless constructor is bound, so any argument, even an explicit nil,
            // makes New raise an invalid-arguments error.
            if (count == 0) {
                DragonObject obj = new DragonObject();
                ToLua.PushObject(L, obj);
                return 1;
            }

            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DragonObject.New");
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }
}

/*
 * Holds a Lua reference table and the LuaMono it belongs to.
 */
using LuaInterface;
using UnityEngine;

public class LuaViewBaseComponent : MonoBehaviour
{
    //由lua生成时，产生的RefTable引用表
    public LuaTable RefTable;

    //从属于哪一个LuaMono
    [System.NonSerialized]
    public LuaMono LuaMono;
}

/*
 * Ties a GameObject to a Lua class: on Awake the module named by LuaScript is required, its new
 * function builds an instance, and Unity lifecycle calls are forwarded to that instance's methods.
 * OnClear releases the Lua side when an object tree is cleared, with only the top-most LuaMono in
 * the tree freeing the Lua references of everything beneath it.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

//绑定在游戏对象上，把生命周期转到lua
public class LuaMono : MonoBehaviour, IClear
{
    /// <summary>
    /// lua文件路径
    /// </summary>
    [SerializeField]
    [HideInInspector]
    public string LuaScript;

    [NonSerialized]
    public string LuaClass;


    #region lua引用生命周期函数
    [NonSerialized]
    public UnityEngine.MonoBehaviour RefMono;

    public bool AWaked = false;

    private bool FreeLua = false;

    #endregion

    private bool inited;

    /// <summary>
    /// 从lua脚本返回绑定的lua类表
    /// </summary>
    private LuaTable _luaScriptIns;
    /// <summary>
    /// Setting the instance caches its lifecycle functions and runs its Awake at once, so that
    /// Awake happens inside Reload, before InitGenerate.
    /// </summary>
    public LuaTable LuaScriptIns
    {
        get { return _luaScriptIns; }
        set
        {
            _luaScriptIns = value;
            SetLuaFuncRef(value);
        }
    }


    #region Lua Ref

    private LuaFunction _awake;
    private LuaFunction _update;
    private LuaFunction _onEnable;
    private LuaFunction _start;
    private LuaFunction _onDisable;
    private LuaFunction _onDestroy;
    private LuaFunction _onClear;
    #endregion
    #region lifecycle
    public void Awake()
    {
        this.AWaked = true;
        Init();
    }

    public void SetFreeLua()
    {
        FreeLua = true;
    }

    //非View初始化
    public Dictionary<string, Dictionary<string, bool>> stringGetOpenDict = new Dictionary<string, Dictionary<string, bool>>();

    #endregion
    public object[] paramObjs;
    bool bCleared = false;

    #region init
    public void Init(params object[] pobjs)
    {
        // Runs once; with an empty LuaScript nothing happens and inited stays false, so a later
        // call can still initialise. Awake calls this without arguments, so arguments from a later
        // call are ignored once Awake has initialised.
        if (inited)
            return;
        if (!string.IsNullOrEmpty(LuaScript))
        {
            inited = true;
            // The class name is the last path segment without .lua, so "UI/Login/LoginView.lua"
            // gives "LoginView".
            string[] array = LuaScript.Split('/');
            string path = array[array.Length - 1];
            LuaClass = path.Replace(".lua", string.Empty);
            // The arguments live in the field only while Reload reads them.
            paramObjs = pobjs;
            Reload();
            paramObjs = null;
        }
    }

    public void Reload()
    {
        LuaState l = Singleton<LuaMgr>.Instance.lua;

        // Requires the module by class name; an empty result leaves the object without a Lua
        // instance, and the lifecycle calls are then skipped.
        var obj = l.DoString(string.Format("return require '{0}'", LuaClass));

        if (obj.Length == 0)
            return;

        var outTable = (LuaTable)(obj[0]);
        var func = outTable.GetLuaFunction("new");

        // new receives the class table, this GameObject and the arguments; its first return value
        // becomes the instance.
        obj = func.Call(outTable, gameObject, paramObjs);

        if (obj != null)
        {
            outTable = (LuaTable)(obj[0]);
            LuaScriptIns = outTable;
            var initGenerate = outTable.GetLuaFunction("InitGenerate");
            if (initGenerate != null)
                initGenerate.Call(outTable, paramObjs);
        }
    }

    //关联生命周期函数
    private void SetLuaFuncRef(LuaTable luaClassTable)
    {
        this._awake = luaClassTable.GetLuaFunction("Awake");
        this._onEnable = luaClassTable.GetLuaFunction("OnEnable");
        this._update = luaClassTable.GetLuaFunction("Update");
        this._start = luaClassTable.GetLuaFunction("Start");
        this._onDisable = luaClassTable.GetLuaFunction("OnDisable");
        this._onDestroy = luaClassTable.GetLuaFunction("OnDestroy");
        this._onClear = luaClassTable.GetLuaFunction("OnLuaClear");

        //这里需要磨一下时机，以免跑不到
        if (_awake != null)
        {
            this._awake.Call(luaClassTable);
        }

    }
    #endregion
    void Start()
    {
        if (_start != null)
        {
            this._start.Call(LuaScriptIns);
        }
    }
    void Update()
    {
        // Skipped while the engine-wide Lua error flag is set.
        if (EngineGlobal.LuaError) return;
        if (_update != null)
        {
            this._update.Call(LuaScriptIns);
        }

    }

    void OnEnable()
    {
        if (_onEnable != null)
        {
            this._onEnable.Call(LuaScriptIns);
        }
    }

    void OnDisable()
    {
        if (_onDisable != null)
        {
            this._onDisable.Call(LuaScriptIns);
        }

    }
    public void Destroy()
    {
        OnDestroy();
    }
    void OnDestroy()
    {
    }

    void SpineEvent(string funcName)
    {
        // Looks up the named function on the instance and calls it without arguments.
        var func = LuaScriptIns.GetLuaFunction(funcName);
        if (func != null)
        {
            func.Call();
        }
    }


    /// <summary>
    /// 清理   这个清理与DestroyPool类似   但是不调用Destroy
    /// 都会去调用 OnLuaClear和 OnDestroy
    /// </summary>
    public void OnClear(GameObject target)
    {
        // Only the first call does anything.
        if (bCleared)
            return;
        bCleared = true;
        //清理检索自己父一级有没有LuaMono

        var parentLua = this.transform.parent.GetComponentInParent<LuaMono>(true, target.transform.parent);

        bool bClearLua = false;
        // This is the top-most LuaMono when none is found above it or the search returns itself;
        // only then does OnLuaClear run and references get released, while OnDestroy runs on every
        // LuaMono cleared.
        if (parentLua == null || parentLua == this)
        {
            bClearLua = true;
            if (_onClear != null)
            {
                _onClear.Call(LuaScriptIns);
            }
        }

        if (_onDestroy != null)
        {
            _onDestroy.Call(LuaScriptIns);
        }

        if (bClearLua)
        {
            UnityEngine.Profiling.Profiler.BeginSample(target.name);
            var ot = ObjectTranslator.Get();
            if (ot != null)
            {
                int index;
                // Each component and GameObject under this object that has a Lua userdata handle
                // is queued with DelayDestroy, so the top-most LuaMono frees references for its
                // whole subtree.
                var components = gameObject.GetComponentsInChildren<Component>(true);
                foreach (var comp in components)
                {
                    if (ot.Getudata(comp, out index))
                    {
                        ot.DelayDestroy(index, 0);
                    }
                }
                var transforms = gameObject.GetComponentsInChildren<Transform>(true);
                foreach (var trans in transforms)
                {
                    if (ot.Getudata(trans.gameObject, out index))
                    {
                        ot.DelayDestroy(index, 0);
                    }
                }
            }
            UnityEngine.Profiling.Profiler.EndSample();
        }
    }
}

/*
 * Owns the shared Lua state: Restart builds a fresh state with C# bindings, LaterStart starts it,
 * opens native libraries and hands it to a looper, and the remaining methods load script bytes,
 * extend search paths and call Lua functions. Scripts come from the luabundle asset bundle cached
 * in luaAssets, from Resources, or from files located through LuaFileUtils. Restart must run
 * before LaterStart, since both work on the lua field.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LuaInterface;
using Debugger = UnityEngine.Debug;

public class LuaMgr : Singleton<LuaMgr>
{
    public LuaState lua;
    /// <summary>
    /// luaAssetBundle资源，从StreamingAssets加载进来的
    /// </summary>
    public Dictionary<string, TextAsset> luaAssets = new Dictionary<string, TextAsset>();


    public Action<string, string> LoadLuaError;

  
    #region Restart 重启lua虚拟机

    /// <summary>
    /// Passed by ref so the caller's field is replaced, with any previous state disposed first;
    /// then the stack is emptied and bindings, the debugger wrapper and coroutine support backed by
    /// the CoroutineManager singleton are registered.
    /// </summary>
    private void _restart(ref LuaState l)
    {
        if (l != null)
            l.Dispose();

        l = new LuaState();
        l.LuaSetTop(0);
        LuaBinder.Bind(l);//C#侧报静态类注册到lua中。
        l.BeginModule(null);
        DebuggerWrap.Register(l);
        l.EndModule();

        LuaCoroutine.Register(l, MonoNewSingleton<CoroutineManager>.Instance);
    }

    public void Restart()
    {
        _restart(ref lua);
        if (Application.isEditor)
        {
            OpenZbsDebugger("localhost");
        }
    }
    #endregion

    /// <summary>
    /// Runs after the state is started; the final LuaSetTop(0) drops whatever these calls left on
    /// the stack, including the loaded-modules table pushed by OpenCJson.
    /// </summary>
    private void _laterStart(LuaState l)
    {

        l.Start();

     


        OpenCJson(l);
        OpenLuaSocket(l);
        l.OpenLibs(LuaDLL.luaopen_pb);
        l.OpenLibs(LuaDLL.luaopen_protobuf_c);


        l.OpenLibs(LuaDLL.luaopen_lpeg);
        l.OpenLibs(LuaDLL.luaopen_bit);
        l.OpenLibs(LuaDLL.luaopen_struct);
        l.OpenLibs(LuaDLL.luaopen_crypt);
        l.OpenLibs(LuaDLL.luaopen_mt_random);


        //lua伪随机打开
        LuaDLL.lua_setglobal(l.L, "ForTempGlobalSet");
        // Whatever the mt_random open left on top of the stack is popped into a temporary global,
        // then moved into package.loaded so require 'mt_random' returns it, and the global is
        // cleared.
        l.DoString(@"package.loaded[""mt_random""] = ForTempGlobalSet; ForTempGlobalSet = nil");

        //这里需要置flag，不然lua run game 这段脚本的时候会报异常
        LuaDLL.tolua_setflag(1, false);//set luaconvert flag
        l.LuaSetTop(0);
    }

    public void LaterStart(GameObject go)
    {
        _laterStart(this.lua);
        var looper = go.GetOrAddComponent<LuaLooper>();
        looper.luaState = Singleton<LuaMgr>.Instance.lua;
    }



    protected void OpenCJson(LuaState l)
    {

        // Pushes the registry's _LOADED table; each LuaSetField(-2, ...) stores the value just
        // opened under that name and pops it, so require 'cjson' and require 'cjson.safe' find
        // them directly.
        l.LuaGetField(LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
        l.OpenLibs(LuaDLL.luaopen_cjson);
        l.LuaSetField(-2, "cjson");

        l.OpenLibs(LuaDLL.luaopen_cjson_safe);
        l.LuaSetField(-2, "cjson.safe");
    }

    public IEnumerator LoadLuaAssetBundle()
    {
        string path = Application.streamingAssetsPath + "/luabundle.bundle";
        WWW www = new WWW(path);
        yield return www;
        // Assets are keyed by the last path segment only, so two scripts with the same file name
        // in different folders collide and the later one wins.
        AssetBundle assetBundle = www.assetBundle;
        var assetNames = assetBundle.GetAllAssetNames();
        foreach (var item in assetNames)
        {
            string[] tempP = item.Split('/');
            string fileName = tempP[tempP.Length - 1];
            luaAssets[fileName] = assetBundle.LoadAsset<TextAsset>(item);
        }
        www = null;
        MonoSingleton<GameMain>.Instance.StartGame();
    }



    /// <summary>
    /// 默认后缀都是.lua.bytes
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>

    [LuaByteBuffer]
    public byte[] FindFile(string name)
    {
        // Builds the key from the name: a path keeps its last segment plus .lua.bytes, so
        // "ui/login" gives "login.lua.bytes"; a bare name with one dot gains .bytes, so "main.lua"
        // gives "main.lua.bytes"; no dot gains .lua.bytes; more dots stay unchanged. An absent key
        // throws KeyNotFoundException.
        string assetName = string.Empty;
        string[] array = name.Split('/');
        assetName = array[array.Length - 1];
        if (array.Length > 1)
        {
            assetName += ".lua.bytes";
        }
        else
        {
            array = assetName.Split('.');
            if (array.Length == 2)
            {
                assetName += ".bytes";
            }
            else if (array.Length == 1)
            {
                assetName += ".lua.bytes";
            }
        }
        return luaAssets[assetName.ToLower()].bytes;
    }


    [LuaByteBuffer]
    public byte[] ReadFile(string fileName)
    {
        byte[] stream = null;
        // In resource mode names ending in pb load as given from Resources under Lua, while others
        // keep their last segment and gain .lua when dotless, so "game/main" loads "Lua/main.lua".
        // Otherwise the full name is searched first, then the bare file name.
        if (EngineGlobal.luaMode == EngineGlobal.LuaMode.ResourceMode)
        {
            if (fileName.EndsWith("pb"))
            {
                stream = (Resources.Load("Lua/" + fileName) as TextAsset).bytes;
            }
            else
            {
                string[] array = fileName.Split('/');
                string path = array[array.Length - 1];
                if (path.Split('.').Length < 2)
                {
                    path += ".lua";
                }
                stream = (Resources.Load("Lua/" + path) as TextAsset).bytes;
            }

        }
        else
        {
            string path = LuaFileUtils.Instance.FindFile(fileName);
            if (path == null)
                path = LuaFileUtils.Instance.FindFile(Path.GetFileName(fileName));

            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                stream = File.ReadAllBytes(path);
            }
        }

        if (stream != null)
        {
            // Every loaded stream is decrypted; null means not found and is returned unchanged.
            stream = EncryptDecryptDLL.decryptFile(stream);
        }

        return stream;
    }


    /// <summary>
    /// 跑函数
    /// </summary>
    /// <param name="funcName"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public object[] CallFunction(string funcName, params object[] args)
    {
        // Returns null when the lookup yields no function, otherwise the function's return values.
        LuaFunction func = lua.GetFunction(funcName, true);

        if (func != null)
        {
            return func.Call(args);
        }
        return null;
    }
    public object[] CallFunction(LuaState l, string funcName, params object[] args)
    {
        if (l != null)
        {
            LuaFunction func = l.GetFunction(funcName, true);
            if (func != null)
            {

                return func.Call(args);
            }
        }
        return null;
    }

    /// <summary>
    /// lua执行查找路径添加  为分割开所有的lua文件
    /// editor模式  在Assets目录下找
    /// windows/mac模式 在StreamingAssets下找
    /// </summary>
    /// <param name="path"></param>
    public void AddLuaSearchPath(string path)
    {
        // Relative paths resolve under the Assets folder in the editor and under StreamingAssets
        // in Windows and macOS players; on other platforms a relative path is not added.
        if (!Path.IsPathRooted(path))
        {
            if (Application.isEditor)
            {
                lua.AddSearchPath(Application.dataPath + "/" + path);
            }
            else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
            {
                lua.AddSearchPath(Application.streamingAssetsPath + "/" + path);
            }
        }
        else
        {
            lua.AddSearchPath(path);
        }
    }

    /// <summary>
    /// 　
    /// 添加路径到当前路径路径里面  为了检索相应的lua文件
    /// 
    /// </summary>
    /// <param name="path"></param>
    public void AddFileSearchPath(string path)
    {
        // Turns a directory into a search pattern: backslashes become slashes, a missing trailing
        // slash is added and ? appended, so "Lua\Game" gives "Lua/Game/?" and an empty string
        // gives "?". Rootedness is then judged on the pattern with the same platform rules as
        // AddLuaSearchPath.
        var toLuaPath = new Func<string, string>((p) =>
        {

            StringBuilder sb = StringBuilderCache.Acquire(256);
            sb.Append(p);
            sb.Replace('\\', '/');
            if (sb.Length > 0 && sb[sb.Length - 1] != '/')
            {
                sb.Append('/');
            }
            sb.Append("?");
            return sb.ToString();
        });

        path = toLuaPath(path);

        if (!Path.IsPathRooted(path))
        {
            if (Application.isEditor)
            {
                LuaFileUtils.Instance.AddSearchPath(Application.dataPath + "/" + path);
            }
            else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
            {
                LuaFileUtils.Instance.AddSearchPath(Application.streamingAssetsPath + "/" + path);
            }
        }
        else
        {
            LuaFileUtils.Instance.AddSearchPath(path);
        }
    }

    public LuaTable GetComponentLua(string luaClass)
    {
        // Returns the script instance of the first active LuaMono whose class name matches, or
        // null.
        var luaMonoAry = GameObject.FindObjectsOfType<LuaMono>();
        foreach (var item in luaMonoAry)
        {
            if (item.LuaClass == luaClass)
            {
                return item.LuaScriptIns;
            }
        }
        return null;
    }

    public void LuaGC()
    {
        lua.LuaGC(LuaGCOptions.LUA_GCCOLLECT);
    }

    public void Close()
    {
        if (lua != null)
        {
            lua.Dispose();
        }
        lua = null;
    }

    public object[] DoFile(string fileName)
    {
        byte[] fileStream;
        // Goes through ReadFile, so bytes are decrypted before loading; a missing file throws
        // LuaException carrying the search details from LuaFileUtils, and the file name serves as
        // the chunk name.
        fileStream = Singleton<LuaMgr>.Instance.ReadFile(fileName);
        if (fileStream == null)
        {
            string msg = string.Format("cannot open {0}: No such file or directory", fileName);
            msg += LuaFileUtils.Instance.FindFileError(fileName);
            throw new LuaException(msg);
        }

        return lua.LuaLoadBuffer(fileStream, fileName);
    }





    /// <summary>
    /// Static and marked as a P/Invoke callback so it can be handed to native Lua as a function
    /// pointer, which AOT platforms require.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LuaOpen_Socket_Core(System.IntPtr L)
    {
        return LuaDLL.luaopen_socket_core(L);
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int LuaOpen_Mime_Core(System.IntPtr L)
    {
        return LuaDLL.luaopen_mime_core(L);
    }
    protected void OpenLuaSocket(LuaState l)
    {
        // Registered in the preload table, so the socket and mime cores open only when require
        // asks for them.
        LuaConst.openLuaSocket = true;
        l.BeginPreLoad();
        l.RegFunction("socket.core", LuaOpen_Socket_Core);
        l.RegFunction("mime.core", LuaOpen_Mime_Core);
        l.EndPreLoad();
    }

    public void OpenZbsDebugger(string ip = "localhost")
    {
        // Backslashes, single quotes and line breaks are escaped so the address stays within the
        // single-quoted Lua string assigned to DebugServerIp.
        string safeIp = ip == null ? null : ip.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n").Replace("\r", "\\r");
        lua.LuaDoString(string.Format("DebugServerIp = '{0}'", safeIp));
    }
}

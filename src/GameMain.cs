/*
 * Boots the game as a persistent singleton. Awake sets the frame rate, screen sleep, log
 * forwarding, crash reporting and the certificate check. Start then fills the EngineGlobal values
 * and the UpdateManager paths, reads the JSON config and starts the Lua entry script. That script,
 * "DMain", and the other origin Lua scripts come from the downloaded asset bundles when
 * EngineGlobal.BundleMode is on and the bundle holds them; otherwise they come from Resources.
 * Restart, StartDecompress and EndDecompress are public entry points that load and unload additive
 * scenes. Each frame the Unity clocks are copied into EngineGlobal.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Net;
using UnitySolution;
using UnitySolution.Loader;
using UnityEngine.SceneManagement;
using System.IO;
using DDirector;
using LuaInterface;

public class GameMain : MonoSingleton<GameMain> {
    /// <summary>
    /// OnDestroy invokes this with 1, before it closes the Lua state.
    /// </summary>
    public static Action<int> onLuaDestroy;
    /// <summary>
    /// Receives each Unity log message as message, stack trace and LogType cast to int; while it is
    /// null, messages are dropped.
    /// </summary>
    public static Action<String, String, int> onLogCallback = null;
    /// <summary>
    /// Inspector setting that Awake copies into EngineGlobal.OnlineMode.
    /// </summary>
    public bool OnlineMode = false;
    private List<DragonBehaviour> behaviours = null;

    /// <summary>
    /// Shape of the JSON text asset Resources/Origin/config. JsonUtility fills fields whose names
    /// match the JSON keys, and missing keys keep these defaults.
    /// </summary>
    [Serializable]
    class Config
    {
        public string configURL = null;
        public int appid = 0;
        public int channel = 0;
        public int version1 = 0;
        public int version2 = 0;
        public int version3 = 0;
        public int version4 = 0;
    }

    /// <summary>
    /// Scene names that Restart and StartDecompress load additively; they must match scenes in the
    /// build.
    /// </summary>
    string ReStartScene_name = "ReStart";
    string DecompressScene_name = "Decompress";

    public override void Init()
    {
        base.Init();
    }

    void Awake()
    {
        Application.targetFrameRate = EngineGlobal.FrameRate;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        EngineGlobal.OnlineMode = OnlineMode;
        // Keeps this object alive across scene loads, so its coroutines and log hook survive them.
        GameObject.DontDestroyOnLoad(gameObject);
        Application.logMessageReceived += HandleLog;

		BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
		BuglyAgent.EnableExceptionHandler();

        // Accepts a server certificate only when it reports no SSL policy errors.
        ServicePointManager.ServerCertificateValidationCallback +=
            delegate (object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
            {
                return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
            };
    }

    void Start()
    {

        // The fixed step is rounded to hundredths and stored as whole milliseconds forced to be
        // even: 0.02 s gives 20, and an odd 29 becomes 30. FixedUpdate applies the same rule to
        // FixedTimeInt.
        EngineGlobal.FixedDeltaTime = (float)Math.Round(Time.fixedDeltaTime,2);
        EngineGlobal.FixedDeltaTimeInt = (int)(EngineGlobal.FixedDeltaTime * 1000);
        if (EngineGlobal.FixedDeltaTimeInt % 2 != 0)
            EngineGlobal.FixedDeltaTimeInt += 1;
        DirectorRuntimeHelper.DirectorClass = DDirectorClass.Instance;
        

        // All downloaded content lives under persistentDataPath/R/: the Lua scripts, the asset
        // bundles and the two file lists.
        UpdateManager.RootPath = Application.persistentDataPath + "/R/";
        UpdateManager.LuaPath = UpdateManager.RootPath + "Lua/";
        UpdateManager.BundlePath = UpdateManager.RootPath + "Bundle/";
        UpdateManager.UpdateResFilePath = UpdateManager.RootPath + "FileList_Res.txt";
        UpdateManager.UpdateScripFilePath = UpdateManager.RootPath + "FileList_Script.txt";

        string file01 = Application.persistentDataPath + "/Check01";
        string file02 = Application.persistentDataPath + "/Check02";
        string file03 = Application.persistentDataPath + "/Check03";
        // Creates the three Check folders under persistentDataPath if they are absent; existing
        // folders are left as they are.
        if (!Directory.Exists(file01)) Directory.CreateDirectory(file01);
        if (!Directory.Exists(file02)) Directory.CreateDirectory(file02);
        if (!Directory.Exists(file03)) Directory.CreateDirectory(file03);

        TextAsset textAsset = Resources.Load<TextAsset>("Origin/config");

        // Without a config asset, the EngineGlobal config values stay as they were and the game
        // still starts. A config that fails to parse quits the application instead.
        if (textAsset)
        {
            string configJson = textAsset.text;

            try
            {
                var config = JsonUtility.FromJson<Config>(configJson);

                EngineGlobal.ConfigURL = config.configURL;
                EngineGlobal.AppId = config.appid;
                EngineGlobal.PublishCode1 = config.version1;
                EngineGlobal.PublishCode2 = config.version2;
                EngineGlobal.PublishCode3 = config.version3;
                EngineGlobal.PublishCode4 = config.version4;

            }
            catch (Exception)
            {
                Application.Quit();
                return;
            }
        }

        StartGame();
    }

    public void LoadOriginLua(string luaName)
    {
        // Compiles the script bytes into the current Lua state as a chunk named after luaName.
        Func<byte[], bool> resourceLoad = (byte[] bytes) =>
        {
            var ip = LuaMgr.Instance;
            ip.lua.LuaLoadBuffer(bytes, luaName);
            return true;
        };
        // The bundle copy is used only when bundle mode is on, the path is listed in the bundle
        // and loading returns an asset; every other case falls back to the Resources copy.
        if (EngineGlobal.BundleMode)
        {
            AutoPackLoader autoPackLoader = AutoPackLoader.Instance;
            if (autoPackLoader.IsInBundle(string.Format("Assets/Resources/Origin/{0}.txt", luaName)))
            {
                var originLua = AutoPackLoader.Instance.LoadDataSync<TextAsset>(string.Format("Assets/Resources/Origin/{0}.txt", luaName), false);
                if (originLua)
                {
                    resourceLoad(originLua.bytes);
                    return;
                }
            }
        }
        resourceLoad(Resources.Load<TextAsset>(string.Format("Origin/{0}", luaName)).bytes);
    }

    /// <summary>
    /// Restarts the Lua state before loading the entry bytes as chunk "Main", then calls the Lua
    /// function Main with this component.
    /// </summary>
    private void doStart(byte[] MainBuffer)
    {
        var ip = LuaMgr.Instance;
        ip.Restart();
        ip.lua.LuaLoadBuffer(MainBuffer, "Main");
        ip.CallFunction("Main", this);
    }

    public void StartGame()
    {
        StartCoroutine(doStartGame());
    }

    void LateUpdate()
    {
        ClickLongPressListener.ClickUpdate();
    }

    IEnumerator doStartGame()
    {
        // Waits half a second before the entry script is loaded.
        yield return new WaitForSeconds(0.5f);

        Func<bool> resourceLoad = () => {
            doStart(Resources.Load<TextAsset>("Origin/DMain").bytes);
            return true;
        };

        if (EngineGlobal.BundleMode)
        {
            AutoPackLoader autoLoader = AutoPackLoader.Instance;
            // The loader gets hash mode, one coroutine and the bundle folder before the pack index
            // is read. The entry script is looked up only inside the LoadPackData callback, after
            // that read.
            autoLoader.HashMode = true;
            autoLoader.CoroutineCount = 1;
            autoLoader.Initialise(UpdateManager.BundlePath, LoadType.BUNDLE);

            autoLoader.LoadPackData("AssetBundleData.bytes", (bool obj) =>
            {
                if (autoLoader.IsInBundle("Assets/Resources/Origin/DMain.txt"))
                {
                    var dMain = AutoPackLoader.Instance.LoadDataSync<TextAsset>("Assets/Resources/Origin/DMain.txt", false);
                    if (dMain)
                    {
                        doStart(dMain.bytes);
                    }
                    else
                    {
                        resourceLoad();
                    }
                }
                else
                {
                    resourceLoad();
                }
            });
        }
        else
        {
            resourceLoad();
        }
    }

    public void Restart()
    {
        // Clears pooled objects and cached resources first; the coroutine then loads the ReStart
        // scene additively one frame later.
        PoolManager.Instance.clear();
        ResManager.Instance.clear();
        StartCoroutine(RestartCoroutine());
    }

    IEnumerator RestartCoroutine()
    {
        yield return null;
        SceneManager.LoadScene(ReStartScene_name, LoadSceneMode.Additive);
    }

    public void StartDecompress(Action<DecompressRoot> finishLoad)
    {
        // If the Decompress scene is already loaded, its DecompressRoot is handed back at once
        // instead of loading a second copy.
        for (int i = 0; i < SceneManager.sceneCount; ++i)
        {
            if (SceneManager.GetSceneAt(i).name == DecompressScene_name)
            {
                DecompressRoot decompressRoot = FindObjectOfType<DecompressRoot>();
                finishLoad(decompressRoot);
                return;
            }
        }
        StartCoroutine(LoadScene(DecompressScene_name, finishLoad));
    }

    IEnumerator LoadScene(string scene_name, Action<DecompressRoot> finishLoad)
    {
        //加载场景
        SceneManager.LoadScene(scene_name, LoadSceneMode.Additive);
        //智能带一帧
        yield return null;
        // SceneManager.LoadScene completes on the next frame, so the root is looked up only after
        // the yield.
        DecompressRoot decompressRoot = FindObjectOfType<DecompressRoot>();
        if (finishLoad != null)
        { finishLoad(decompressRoot); }
        yield return null;
    }

    public void EndDecompress(Action finishLoad)
    {
        // If the Decompress scene is loaded, it is unloaded and finishLoad runs one frame later;
        // otherwise finishLoad runs at once.
        Func<bool> initedAutoPack = () =>
        {
            for (int i = 0; i < SceneManager.sceneCount; ++i)
            {
                if (SceneManager.GetSceneAt(i).name == DecompressScene_name)
                {
                    StartCoroutine(UnloadScene(DecompressScene_name, finishLoad));
                    return true;
                }
            }
            if (finishLoad != null)
            {
                finishLoad();
            }
            return true;
        };

        //读取我们刚刚写入的文件
        if (EngineGlobal.BundleMode)
        {
            // In bundle mode the loader is initialised again and the pack index is re-read before
            // the scene is unloaded and finishLoad runs.
            AutoPackLoader autoLoader = AutoPackLoader.Instance;
            autoLoader.Initialise(UpdateManager.BundlePath, LoadType.BUNDLE);

            autoLoader.LoadPackData("AssetBundleData.bytes", (bool obj) =>
            {
                initedAutoPack();
            });
        }
        else
        {
            initedAutoPack();
        }
    }

    IEnumerator UnloadScene(string scene_name, Action finishLoad)
    {
        //卸载场景
        SceneManager.UnloadSceneAsync(scene_name);
        //智能带一帧
        yield return null;
        // The async unload is not awaited; finishLoad runs one frame after the unload starts.
        if (finishLoad != null)
        {
            finishLoad();
        }
        yield return null;
    }




    protected override void Update()
    {
        base.Update();
        // Mirrors Unity's frame clock into EngineGlobal every frame.
        EngineGlobal.TimeDelta = Time.deltaTime;
        EngineGlobal.Time = Time.time;
    }
    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        // Uses the same rounding as Start: 1.234 s becomes 1.23 and then 1230 ms.
        EngineGlobal.FixedTime = (float)Math.Round(Time.fixedTime,2);
        EngineGlobal.FixedTimeInt = (int)(EngineGlobal.FixedTime * 1000);
        if (EngineGlobal.FixedTimeInt % 2 != 0)
            EngineGlobal.FixedTimeInt += 1;
    }
    void HandleLog(string condition, string stackTrace, LogType type)
    {
        // Passes the LogType enum on as its int value.
        GetLog(condition, stackTrace, (int)type);
    }
    public void GetLog(String arg1, String arg2, int arg3)
    {
        if (onLogCallback != null)
        {
            onLogCallback(arg1, arg2, arg3);
        }
    }
    public void OnDestroy()
    {
        // Unhooks the log handler and notifies listeners with 1; closing the Lua state comes last.
        Application.logMessageReceived -= HandleLog;
        if (onLuaDestroy != null)
        {
            onLuaDestroy(1);
        }

        LuaMgr ip = LuaMgr.Instance;
        ip.Close();
    }

}

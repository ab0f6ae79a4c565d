/*
 * Boots the game as a persistent singleton and walks it through a chain of startup stages:
 * first-run unpacking, update, optional asset-bundle setup, then running the Lua entry point.
 * GameStart configures engine globals, crash reporting and folders, then sets the first stage, and
 * Update dispatches on currStep once per frame. Each stage handler resets currStep to None so it
 * runs once, and a callback from the helper component or loader sets the next stage. LuaError can
 * break in at any time to show a topmost message box whose response calls Restart, which clears
 * everything and loads the restart scene.
 */
using DDirector;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMain_CSharp : MonoSingleton<GameMain_CSharp>
{
    /// <summary>
    /// Copied into EngineGlobal.OnlineMode by Initialize, so changing it after GameStart does not
    /// reach EngineGlobal.
    /// </summary>
    public bool OnlineMode = false;  // 单机联网
    public static Action<int> onLuaDestroy;
    private string ReStartScene_name = "ReStart_CSharp";
    private const string errorUIPath = "Origin/ErrorMsgBox/ErrorMsgBox.prefab";

    /// <summary>
    /// Stages 1 to 4 run in declared order; None means the current stage is waiting for a callback,
    /// and LuaError stands apart from that chain.
    /// </summary>
    enum Step
    {
        None = 0,
        Init = 1,
        Update = 2,
        StartGame = 3,
        StartLuaMain = 4,

        LuaError = 10000,
    }
    Step currStep = Step.None;

    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// Called from GameStart. If the config resource loads but its JSON fails to parse, the app
    /// quits and nothing after that point runs; if the resource is absent, setup continues with the
    /// EngineGlobal values as they were.
    /// </summary>
    void Initialize()
    {
        Application.targetFrameRate = EngineGlobal.FrameRate;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        EngineGlobal.OnlineMode = OnlineMode;  // 是否联网模式
        EngineGlobal.LuaError = false;

        GameObject.DontDestroyOnLoad(gameObject);

        TextAsset configFile = Resources.Load<TextAsset>("Origin/config");
        if (configFile)
        {
            string json = configFile.text;
            try
            {
                Config config = JsonUtility.FromJson<Config>(json);
                EngineGlobal.ConfigURL = config.configURL;
                EngineGlobal.AppId = config.appid;
                EngineGlobal.PublishCode1 = config.version1;
                EngineGlobal.PublishCode2 = config.version2;
                int channel = 0;
                // TryParse leaves channel at 0 when the SDK string is not a number, so
                // PublishCode3 becomes 0 instead of an exception being thrown.
                int.TryParse(MonoSingleton<SDKManager>.Instance.getChannelLoginNumber(), out channel);
                EngineGlobal.PublishCode3 = channel;
                EngineGlobal.PublishCode4 = config.version4;
            }
            catch (Exception)
            {
                Application.Quit();
                return;
            }
        }

        if (Debug.isDebugBuild)
        {
            BuglyAgent.InitWithAppId("YOUR_BUGLY_DEBUG_APP_ID");
        }
        else
        {
            BuglyAgent.InitWithAppId("YOUR_BUGLY_RELEASE_APP_ID");
        }
        BuglyAgent.EnableExceptionHandler();
        // Uses PublishCode3 set in the config block above, so this call must stay after it.
        BuglyAgent.ConfigDefault(EngineGlobal.PublishCode3.ToString(), UpdateManager_CSharp.Instance.ResVersionCode, "Unkown", 0);

        // Delegate.Combine appends this handler to any already installed; for a bool-returning
        // multicast delegate the last handler's result is returned, so this check, which passes
        // only when sslPolicyErrors is None, decides.
        ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Combine(ServicePointManager.ServerCertificateValidationCallback,
                (RemoteCertificateValidationCallback)((sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None));

        // Rounds fixedDeltaTime to two decimals and turns it into whole milliseconds, e.g. 0.02
        // becomes 20.
        EngineGlobal.FixedDeltaTime = (float)Math.Round(Time.fixedDeltaTime, 2);
        EngineGlobal.FixedDeltaTimeInt = (int)(EngineGlobal.FixedDeltaTime * 1000);

        // Keeps the millisecond step even: an odd value such as 17 becomes 18. FixedUpdate applies
        // the same rule to FixedTimeInt.
        if (EngineGlobal.FixedDeltaTimeInt % 2 != 0)
        {
            EngineGlobal.FixedDeltaTimeInt++;
        }

        // 安装导演Runtime的Helper
        DirectorRuntimeHelper.DirectorClass = DDirectorClass.Instance;


        // 创建目录
        string path01 = Application.persistentDataPath + "/Check01" ;
        string path02 = Application.persistentDataPath + "/Check02";
        string path03 = Application.persistentDataPath + "/Check03";

        // Each folder under persistentDataPath is created only when missing, so repeated starts
        // leave existing contents in place.
        if (!Directory.Exists(path01))
           Directory.CreateDirectory(path01);

        if (!Directory.Exists(path02))
            Directory.CreateDirectory(path02);

        if (!Directory.Exists(path03))
            Directory.CreateDirectory(path03);
          

    }

    void Awake()
    {
        
    }

    public void InitBuglyInfo(string userID)
    {
        BuglyAgent.SetUserId(userID);
    }
    /// <summary>
    /// Entry point of the startup chain; nothing advances until this runs, because Awake is empty
    /// and currStep starts at None.
    /// </summary>
    public void GameStart()
    {
        Initialize();
        currStep = Step.Init;        
    }

    void LateUpdate()
    {
        ClickLongPressListener.ClickUpdate();
    }

    /// <summary>
    /// Clears this object's content and the pool and resource caches, then defers the scene load by
    /// one frame through a coroutine.
    /// </summary>
    public void Restart()
    {
        DUtil.ClearGameObject(gameObject);
        PoolManager.Instance.clear();
        ResManager.Instance.clear();
        
        StartCoroutine(RestartCoroutine());
    }

    IEnumerator RestartCoroutine()
    {
        // Waits a frame, then loads the restart scene additively, so scenes already loaded stay
        // loaded alongside it.
        yield return 0;
        SceneManager.LoadScene(ReStartScene_name, LoadSceneMode.Additive);
    }

    /// <summary>
    /// Adds InitGame_CSharp, which does its work across frames; its InitFinished callback removes
    /// the component and moves on to the Update stage.
    /// </summary>
    void InitStep()
    {
        currStep = Step.None;

        InitGame_CSharp initGame = gameObject.AddComponent<InitGame_CSharp>();
        initGame.InitFinished = () =>
        {
            DestroyObject(initGame);
            currStep = Step.Update;
        };
    }

    void UpdateStep()
    {
        currStep = Step.None;
        
        // Same pattern as InitStep with UpdateGame_CSharp; its callback advances to StartGame.
        UpdateGame_CSharp updateGame = gameObject.AddComponent<UpdateGame_CSharp>();
        updateGame.UpdateFinished = () =>
        {
            DestroyObject(updateGame);
            currStep = Step.StartGame;
        };
    }

    void StartGame()
    {
        currStep = Step.None;

        // InitGame_CSharp set this to true for unpacking; from here loading is no longer limited
        // to Resources.
        ResLoader.UseResourceOnly = false;

        // In bundle mode the pack loader is configured and the stage advances only when
        // LoadPackData calls back; otherwise the Lua stage follows on the next frame.
        if (EngineGlobal.BundleMode)
        {            
            UnitySolution.AutoPackLoader instance = UnitySolution.AutoPackLoader.Instance;
            instance.HashMode = true;
            UnitySolution.AutoPackLoader.Encypted = true;
            instance.CoroutineCount = 1;
            instance.Initialise(UpdateManager_CSharp.BundlePath, UnitySolution.LoadType.Persistance);
            instance.LoadPackData("AssetBundleData.bytes", delegate
            {
                currStep = Step.StartLuaMain;
            });
        }
        else
        {
            currStep = Step.StartLuaMain;
        }
    }

    void StartLuaMain()
    {
        currStep = Step.None;

        LuaMgr luaMgr = Singleton<LuaMgr>.Instance;

        // Restart comes before the search paths are added and LuaStarter.lua is run, so the script
        // is loaded into the restarted state.
        luaMgr.Restart();
        // PackMode reads Lua from the unpacked LuaPath, LooseMode from Content/Lua; any other mode
        // adds no search path.
        if (EngineGlobal.luaMode == EngineGlobal.LuaMode.PackMode)
        {
            luaMgr.AddLuaSearchPath(UpdateManager_CSharp.LuaPath);
            luaMgr.AddFileSearchPath(UpdateManager_CSharp.LuaPath);
        } 
        else if (EngineGlobal.luaMode == EngineGlobal.LuaMode.LooseMode)
        {
            luaMgr.AddLuaSearchPath("Content/Lua");
        }
        luaMgr.lua.DoFile("LuaStarter.lua");

        // Calls the Lua Main function with this component as its argument; the returned values are
        // not used here.
        object[] obj = luaMgr.CallFunction("Main", this);
    }

    /// <summary>
    /// Input is disabled while the error prefab loads and enabled again in the load callback.
    /// </summary>
    void DoLuaError()
    {
        currStep = Step.None;
        UIManager.ForceEnableInput(false); 

        MonoSingleton<UIManager>.Instance.LoadUI(errorUIPath, (GameObject uiObject) =>
        {
            UIManager.ForceEnableInput(true);
            // 添加置顶
            Canvas c = uiObject.GetOrAddComponent<Canvas>();
            // Override sorting with order 10000 draws the box above canvases with lower orders.
            c.overrideSorting = true;
            c.sortingOrder = 10000;

            GraphicRaycaster g = uiObject.GetOrAddComponent<GraphicRaycaster>();
            g.ignoreReversedGraphics = true;

            UIErrorMsgBox errorMsg = uiObject.GetComponent<UIErrorMsgBox>();
            // Any response to the message runs Restart.
            errorMsg.SetMessageEnum(UIErrorMsgBox.MsgEnum.OtherMistateError, _ =>
             {
                 Restart();
             });
        });
    }
    protected override void Update()
    {
        base.Update();

        // Shared time values are refreshed before the stage dispatch, so stage code reads this
        // frame's values.
        EngineGlobal.TimeDelta = Time.deltaTime;
        EngineGlobal.Time = Time.time;
        switch (currStep)
        {
            case Step.None:
                break;
            case Step.Init:
                InitStep();
                break;
            case Step.Update:
                UpdateStep();
                break;
            case Step.StartGame:
                StartGame();
                break;
            case Step.StartLuaMain:
                StartLuaMain();
                break;
            case Step.LuaError:
                DoLuaError();
                break;
            default:
                break;
        }
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();

        // Same even-millisecond rule as FixedDeltaTimeInt: fixedTime is rounded to two decimals,
        // scaled to milliseconds and bumped by one when odd.
        EngineGlobal.FixedTime = (float)Math.Round(Time.fixedTime, 2);
        EngineGlobal.FixedTimeInt = (int)(EngineGlobal.FixedTime * 1000);
        if (EngineGlobal.FixedTimeInt % 2 != 0)
        {
            EngineGlobal.FixedTimeInt++;
        }
    }

    /// <summary>
    /// Clears all scenes and the named managers first, then closes the Lua state.
    /// </summary>
    public void OnDestroy()
    {
        Clear();
        LuaMgr luaMgr = Singleton<LuaMgr>.Instance;
        luaMgr.Close();
    }

    public void BuglyPrintLog(string log)
    {
        BuglyAgent.PrintLog(LogSeverity.LogAssert, log);
    }

    /// <summary>
    /// Clears LuaMgr's LoadLuaError and sets the LuaError stage, so the message box appears on the
    /// next Update rather than inside this call.
    /// </summary>
    public void LuaError()
    {
        Singleton<LuaMgr>.Instance.LoadLuaError = null;
        EngineGlobal.LuaError = true;
        currStep = Step.LuaError;
    }

    void Clear()
    {
        // Clears every root object of every loaded scene, then the manager objects looked up by
        // name.
        Scene[] scenes = SceneManager.GetAllScenes();
        foreach (var s in scenes)
        {
            var gameObjs = s.GetRootGameObjects();
            foreach (var go in gameObjs)
            {
                DUtil.ClearGameObject(go);
            }
        }

        string[] ManagerNames = new string[]
        {
            "UICanvas",
            "LuaManager",
        };

        foreach (var name in ManagerNames)
        {
            GameObject go = GameObject.Find(name);
            DUtil.ClearGameObject(go);
        }
    }

    void OnApplicationQuit()
    {
        Clear();
    }

    /// <summary>
    /// Field names must match the JSON keys for JsonUtility to fill them; keys absent from the JSON
    /// leave fields at their defaults.
    /// </summary>
    [Serializable]
    class Config
    {
        public string configURL;
        public int appid;
        public int channel;
        public int version1;
        public int version2;
        public int version3;
        public int version4;
    }
}

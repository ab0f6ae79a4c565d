using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using DragonU3DSDK;
using UnitySolution;

public class ResLoader : MonoSingleton<ResLoader>
{
    public class ResTypeSetting
    {
        public int type;
        public int maxNum;
        public int minNum;
        public int realeaseMaxNum;
        public int realeaseMinNum;
    }

    public class ResTypePathSetting
    {
        public string path;
        public int type;
        public float size;
    }

    private class LoadingContext
    {
        public string fileName;
        public UnityEngine.Object res;
        public bool loading = true;
        public float lastUseTime = 0;
        public int type;
        public float size;
        // 观察者
        public ArrayList callBack = new ArrayList();
        public bool cleared = false;
    }

    private static bool useResourceOnly = true;

    public static bool UseResourceOnly
    {
        set { useResourceOnly = value; }
    }

    private Dictionary<string, LoadingContext> loadingContext 
        = new Dictionary<string, LoadingContext>();
    private Dictionary<int, ResTypeSetting> resTypeSettingDic
        = new Dictionary<int, ResTypeSetting>();
    private Dictionary<string, ResTypePathSetting> resTypePathSettingDic
        = new Dictionary<string, ResTypePathSetting>();
    private Dictionary<int, int> loadingContextSize = new Dictionary<int, int>();
    private bool needRelease = false;
    private int loadingIndex = 0;

    public Action<string> LuaTrackBack;
#if UNITY_EDITOR
    public bool OpenReleaseMode = false;
#else
    public bool OpenReleaseMode = false;
#endif
    public override void Init()
    {
        base.Init();
    }

    
    public void Awake()
    {
        SceneManager.sceneLoaded += LevelWasLoaded;
    }

    public void OnDestroy()
    {
        SceneManager.sceneLoaded -= LevelWasLoaded;
    }
    public void ClearResTypeSetting()
    {
        resTypeSettingDic.Clear();
    }

    public void AddResTypeSetting(ResTypeSetting setting)
    {
        resTypeSettingDic.Add(setting.type, setting);
    }
    public void ClearResTypePathSetting()
    {
        resTypePathSettingDic.Clear();
    }

    public void AddResTypePathSetting(ResTypePathSetting setting)
    {
        resTypePathSettingDic.Add(setting.path, setting);
    }

    public bool IsLoading(string path)
    {
        LoadingContext context;
        if (loadingContext.TryGetValue(path, out context))
        {
            return context.loading;
        }
        return false;
    }

    public bool IsLoaded(string path)
    {
        LoadingContext context;
        if (loadingContext.TryGetValue(path, out context))
        {
            return !context.loading;
        }
        return false;
    }
    public void LoadWWW(string path, Action<WWW> func)
    {
        StartCoroutine(WWWLoad(path, func));
    }

    IEnumerator WWWLoad(string path, Action<WWW> func)
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            path = "file://" + path;
        }
        WWW www = new WWW(path);
        yield return www;
        if (www.isDone)
        {
            func(www);
        }
    }
    public WWW LoadWWW(string path)
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            path = "file://" + path;
        }
        WWW www = new WWW(path);
        while (!www.isDone)
        {
            Thread.Sleep(5);
        }
        if (www.isDone)
        {
            return www;
        }
        return www;
    }

    private TextAsset LoadABText(string fileName)
    {
        return null;
    }

    public T LoadObjectSync<T>(string fileName) where T : UnityEngine.Object
    {
        T tmp = LoadSync<T>(fileName);
        if (tmp == null)
        {
            Debugger.LogError("error file name : " + fileName);
            return null;
        }
        else
        {
            var obj = UnityEngine.Object.Instantiate(tmp);
            obj.name = tmp.name;
            return obj;
        }
    }

    // 直接返回资源, 用于初始化时的加载
    public T LoadSync<T>(string fileName) where T : UnityEngine.Object
    {
        if (loadingContext.ContainsKey(fileName))
        {
            LoadingContext context = loadingContext[fileName];
            context.lastUseTime = Time.time;
            if (context.loading)
            {
                return null;
            }
            else
            {
                return context.res as T;
            }
        }

        int type;
        float size;
        GetResTypeAndSize(fileName, out type, out size);

        LoadingContext context2 = new LoadingContext();
        context2.fileName = fileName;
        context2.loading = true;
        context2.lastUseTime = Time.time;
        context2.type = type;
        context2.size = size;

        loadingContext[fileName] = context2;

        NeedRelease(context2);

        var ret = LoadResSync<T>(fileName, context2);

        return ret;
    }

    public void LoadObject<T>(string fileName, Action<T> finishLoad, int coroutineIndex = -1) where T : UnityEngine.Object
    {
        LoadAsync<T>(fileName, (res) => {
            if (res == null)
            {
                Debugger.LogError("error file name : " + fileName);
                return;
            }
            else
            {
                var obj = UnityEngine.Object.Instantiate(res);
                obj.name = res.name;
                if (finishLoad != null)
                {
                    finishLoad(obj);
                }
            }
        }, coroutineIndex);
    }

    public void LoadAsync<T>(string fileName, Action<T> finishLoad,int coroutineIndex = -1) where T : UnityEngine.Object
    {

        ++loadingIndex;
        Action<UnityEngine.Object> _finishLoad = (o) =>
        {
            finishLoad(o as T);
        };
        if (loadingContext.ContainsKey(fileName))
        {
            LoadingContext context = loadingContext[fileName];
            context.lastUseTime = Time.time;
            if (context.loading)
            {
                if (context.cleared)
                {
                    loadingIndex--;
                }
                context.callBack.Add(_finishLoad);
            }
            else
            {
                --loadingIndex;
                _finishLoad(context.res);
            }
            return;
        }

        int type;
        float size;
        GetResTypeAndSize(fileName, out type, out size);

        LoadingContext context2 = new LoadingContext();
        context2.fileName = fileName;
        context2.loading = true;
        context2.lastUseTime = Time.time;
        context2.type = type;
        context2.size = size;
        context2.callBack.Add(_finishLoad);

        loadingContext[fileName] = context2;

        NeedRelease(context2);

        StartCoroutine(LoadRes<T>(fileName, context2, coroutineIndex));
    }

    private T LoadResSync<T>(string fileName, LoadingContext context) where T : UnityEngine.Object
    {
        Func<UnityEngine.Object, bool> cb = (obj) =>
        {
            Log_ResNotExit(obj != null, fileName);
            context.res = obj;
            context.loading = false;
            foreach (var call in context.callBack)
            {
                var func = call as Action<UnityEngine.Object>;
                func(context.res);
            }
            context.callBack.Clear();
            return true;
        };
        if (!useResourceOnly && EngineGlobal.BundleMode && AutoPackLoader.Instance.IsInBundle(GetFullPath(fileName)))
        {
            var ret = AutoPackLoader.Instance.LoadDataSync<T>(GetFullPath(fileName), false, false);
            cb(ret);
            return ret;
        }
        Log_BundleResNotExit(fileName);
        T ref_req;
        var idx = fileName.LastIndexOf(".");
        if (idx >= 0)
            fileName = fileName.Substring(0, idx);
        ref_req = UnityEngine.Resources.Load<T>(fileName);
        cb(ref_req);
        return ref_req;
    }

    private IEnumerator LoadRes<T>(string fileName, LoadingContext context,int coroutineIndex = -1) where T : UnityEngine.Object
    {
        Action<T> callBack = (obj) =>
        {
            Log_ResNotExit(obj != null, fileName);
            context.res = obj;
            context.loading = false;
            foreach (var call in context.callBack)
            {
                if (!context.cleared)
                {
                    loadingIndex--;
                }
                var func = call as Action<UnityEngine.Object>;
                func(context.res);
            }
            context.callBack.Clear();
        };
        if (!useResourceOnly && EngineGlobal.BundleMode && AutoPackLoader.Instance.IsInBundle(GetFullPath(fileName)))
        {
            AutoPackLoader.Instance.LoadDataAsync<T>(GetFullPath(fileName), false, false, (x) =>
            {
                callBack(x);
            }, coroutineIndex);
            yield return null;
        }
        else
        {
            Log_BundleResNotExit(fileName);
            var idx = fileName.LastIndexOf(".");
            if (idx >= 0)
                fileName = fileName.Substring(0, idx);
            var req = UnityEngine.Resources.LoadAsync<T>(fileName);
            yield return req;
            while (!req.isDone)
            {
                yield return null;
            }

            callBack((req.asset as T));
            req = null;
            yield return null;
        }
    }

    private IEnumerator LoadRes<T>(string fileName, bool isUnload, Action<T> finishLoad, int coroutineIndex = -1) where T : UnityEngine.Object
    {
        if (!useResourceOnly && EngineGlobal.BundleMode && AutoPackLoader.Instance.IsInBundle(GetFullPath(fileName)))
        {
            AutoPackLoader.Instance.LoadDataAsync<T>(GetFullPath(fileName), false, false, (x) =>
            {
                Log_ResNotExit(x != null, fileName);
                if (finishLoad != null)
                {
                    finishLoad(x);
                }
            }, coroutineIndex);
            yield return null;
        }
        else
        {
            Log_BundleResNotExit(fileName);
            var idx = fileName.LastIndexOf(".");
            if (idx >= 0)
                fileName = fileName.Substring(0, idx);
            var req = UnityEngine.Resources.LoadAsync<T>(fileName);
            while (!req.isDone)
            {
                yield return null;
            }
            Log_ResNotExit((req.asset as T) != null, fileName);
            if (finishLoad != null) finishLoad((req.asset as T));
            yield return null;
        }
    }

    public void LevelWasLoaded(Scene scene,LoadSceneMode mode)
    {
    }

    void LateUpdate()
    {
        if (OpenReleaseMode && needRelease && loadingIndex == 0)
        {
            needRelease = false;
            doReleaseClear();
        }
    }

    private void resetLoadingIndex()
    {

        needRelease = false;
        loadingIndex = 0;

        foreach (var val in loadingContext.Values)
        {
            val.cleared = true;
        }
    }

    public void clear()
    {
        resetLoadingIndex();

        loadingContext.Clear();

        loadingContextSize.Clear();

        if (EngineGlobal.BundleMode)
        {
            AutoPackLoader.Instance.Unload();
        }
#if !UNITY_EDITOR
        UnityEngine.Resources.UnloadUnusedAssets();
#endif
    }

    private void doReleaseClear()
    {
        Dictionary<int, int> resNum = new Dictionary<int, int>();
        List<string> unloadTask = new List<string>();

        List<string> inLoading = new List<string>();

        //加载
        foreach (var key in loadingContext.Keys)
        {
            LoadingContext context = loadingContext[key];

            if (context.type < 0) continue;

            if (!resNum.ContainsKey(context.type))
            {
                resNum[context.type] = 0;
            }
            resNum[context.type]++;
            inLoading.Add(key);
        }

        //上次使用时间排序
        inLoading.Sort(lex);

        //卸载
        for (int i = 0; i < inLoading.Count; i++)
        {

            string ref_key = inLoading[i];
            LoadingContext ref_context = loadingContext[ref_key];
            ResTypeSetting ref_setting = resTypeSettingDic[ref_context.type];
            if (resNum[ref_context.type] <= ref_setting.realeaseMinNum)
            {
                continue;
            }
            unloadTask.Add(ref_context.fileName);
            resNum[ref_context.type]--;
        }

        MonoBehaviour.print("Loading Release######");

        foreach (var task in unloadTask)
        {
            MonoBehaviour.print(string.Format("Loading Release {0}", task));
            __Unload(task);
        }

        loadingContextSize.Clear();

        foreach (var val in loadingContext.Values)
        {
            if (!loadingContextSize.ContainsKey(val.type))
            {
                loadingContextSize[val.type] = 0;
            }

            loadingContextSize[val.type]++;
        }

        UnityEngine.Resources.UnloadUnusedAssets();
    }

    private void doLoadingClear(float size, List<string> loadTask)
    {
        Dictionary<string, bool> mustLoad = new Dictionary<string, bool>();
        if (loadTask != null)
        {
            foreach (var task in loadTask)
            {
                mustLoad[task] = true;
            }
        }

        float memoryUsedSize = 0;

        Dictionary<int, int> resNum = new Dictionary<int, int>();
        List<string> unloadTask = new List<string>();

        List<string> inLoading = new List<string>();

        //加载
        foreach (var key in loadingContext.Keys)
        {
            LoadingContext context = loadingContext[key];
            if (mustLoad.ContainsKey(context.fileName))
            {
                if (context.type < 0) continue;
                if (!resNum.ContainsKey(context.type))
                {
                    resNum[context.type] = 0;
                }
                resNum[context.type]++;
            }
            else if (context.type < 0)
            {
                // 卸载所有不知道类型的文件
                unloadTask.Add(context.fileName);
            }
            else
            {
                memoryUsedSize += context.size;

                if (!resNum.ContainsKey(context.type))
                {
                    resNum[context.type] = 0;
                }
                resNum[context.type]++;
                inLoading.Add(key);
            }

        }

        if (memoryUsedSize > size)
        {
            inLoading.Sort(ley);

            //unload
            for (int i = 0; i < inLoading.Count; i++)
            {
                if (memoryUsedSize <= size)
                {
                    break;
                }
                string ref_key = inLoading[i];
                LoadingContext ref_context = loadingContext[ref_key];
                ResTypeSetting ref_setting = resTypeSettingDic[ref_context.type];
                if (resNum[ref_context.type] <= ref_setting.minNum)
                {
                    continue;
                }
                memoryUsedSize -= ref_context.size;
                unloadTask.Add(ref_context.fileName);
                resNum[ref_context.type]--;
            }
        }

        MonoBehaviour.print("Loading Unload######");

        foreach (var task in unloadTask)
        {
            MonoBehaviour.print(string.Format("Loading Unload {0}", task));
            __Unload(task);
        }
    }

    public void loadingClear(float size, List<string> loadTask)
    {
        resetLoadingIndex();

        doLoadingClear(size, loadTask);

        loadingContextSize.Clear();

        foreach (var val in loadingContext.Values)
        {
            if (!loadingContextSize.ContainsKey(val.type))
            {
                loadingContextSize[val.type] = 0;
            }
            loadingContextSize[val.type]++;
        }
        UnityEngine.Resources.UnloadUnusedAssets();

    }

    public void __Unload(string fileName)
    {
        if (loadingContext.TryGetValue(fileName, out var context))
        {
            loadingContext.Remove(fileName);

            if (EngineGlobal.BundleMode)
            {
                AutoPackLoader.Instance.Unload(GetFullPath(fileName));
            }
        }
    }

    public void unload(string fileName)
    {
        if (loadingContext.TryGetValue(fileName, out var context))
        {
            loadingContextSize[context.type]--;
            loadingContext.Remove(fileName);
            if (EngineGlobal.BundleMode)
            {
                AutoPackLoader.Instance.Unload(GetFullPath(fileName));
            }
            if (!(context.res is GameObject) && !(context.res is Component))
                UnityEngine.Resources.UnloadAsset(context.res);
        }
    }

    private void Log_BundleResNotExit(string fileName)
    {
        if (EngineGlobal.BundleMode && !fileName.StartsWith("Origin/"))
        {
        }
    }

    private void Log_ResNotExit(bool exits, string fileName)
    {
        if (!exits && LuaTrackBack != null)
        {
            LuaTrackBack(fileName);
        }
    }

    string GetFullPath(string fileName)
    {
        return "Assets/RawResources/" + fileName;
    }
    
	void GetResTypeAndSize(string path, out int type, out float size)
    {
        type = -1;
        size = -1;
        var fullPath = GetFullPath(path);
        // 寻找最长的匹配
        string matchKey = string.Empty;
        foreach (var key in resTypePathSettingDic.Keys)
        {
            if (fullPath.StartsWith(key))
            {
                if (key.Length > matchKey.Length)
                {
                    matchKey = key;
                }
            }
        }

        if (resTypePathSettingDic.ContainsKey(matchKey))
        {
            type = resTypePathSettingDic[matchKey].type;
            size = resTypePathSettingDic[matchKey].size;
        }
    }

    void NeedRelease(LoadingContext context)
    {
        if (!loadingContextSize.ContainsKey(context.type))
        {
            loadingContextSize[context.type] = 0;
        }
        loadingContextSize[context.type] ++;

        if (resTypeSettingDic.ContainsKey(context.type))
        {
            ResTypeSetting setting = resTypeSettingDic[context.type];
            // 根据资源管理类型确认是否需要release
            if (loadingContextSize[context.type] > setting.realeaseMaxNum)
            {
                needRelease = true;
            }
        }
    }

    int lex(string key1, string key2)
    {
        LoadingContext value1 = loadingContext[key1];
        LoadingContext value2 = loadingContext[key2];

        if (value1.type < value2.type)
        {
            return 1;
        }
        else if (value1.type > value2.type)
        {
            return -1;
        }

        else
        {
            if (value1.lastUseTime == value2.lastUseTime)
            {
                return 0;
            }
            else
            {
                return value1.lastUseTime > value2.lastUseTime ? 1 : -1;
            }
        }
    }

    int ley(string key1, string key2)
    {
        LoadingContext value1 = loadingContext[key1];
        LoadingContext value2 = loadingContext[key2];

        if (value1.type < value2.type)
        {
            return 1;
        }
        else if (value1.type > value2.type)
        {
            return -1;
        }
        else
        {
            if (value1.lastUseTime == value2.lastUseTime)
            {
                return 0;
            }
            else
            {
                return value1.lastUseTime > value2.lastUseTime ? 1 : -1;
            }
        }
    }


}

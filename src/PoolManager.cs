/*
 * Pools GameObjects by prefab file name or by template instance ID, using
 * DragonFist.UnityObjectPool. Spawn paths load the prefab through ResManager, asynchronously or
 * synchronously, and create the pool on first use. Aux then takes an object, parents it under the
 * persistent PoolRoot, records its instance ID against its pool, tracks it as active and activates
 * it. Free undoes these steps and returns the object to its pool. All of this state is static, and
 * Awake must have created PoolRoot, or Aux returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoSingleton<PoolManager>
{
    /// <summary>
    /// Pools keyed by the fileName passed to Spawn or SpawnSync.
    /// </summary>
    protected static Dictionary<string, DragonFist.UnityObjectPool<GameObject>> objResPool = 
        new Dictionary<string, DragonFist.UnityObjectPool<GameObject>>();
    /// <summary>
    /// Pools keyed by a template's instance ID and also by the ID of every object handed out, so
    /// Free can find the owning pool. One pool can sit under many keys.
    /// </summary>
    protected static Dictionary<int, DragonFist.UnityObjectPool<GameObject>> idMap =
        new Dictionary<int, DragonFist.UnityObjectPool<GameObject>>();
    /// <summary>
    /// Objects handed out by Aux and not yet passed to Free.
    /// </summary>
    protected static LinkedList<GameObject> activeList = new LinkedList<GameObject>();
    public static GameObject objRoot = null;

    protected void Awake()
    {
        // The root survives scene loads, and it is created only once even if Awake runs again.
        if (objRoot == null)
        {
            objRoot = new GameObject("PoolRoot");
            GameObject.DontDestroyOnLoad(objRoot);
        }

        UnityEngine.SceneManagement.SceneManager.sceneLoaded += LevelWasLoaded;
    }

    public void OnDestroy()
    {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= LevelWasLoaded;
    }

    private void LevelWasLoaded(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
    {
    }

    public void clear()
    {
        foreach (var objPool in idMap.Values)
        {
            foreach (var obj in objPool)
            {
                DUtil.Destroy(obj);
            }
            objPool.Clear();
        }
        objResPool.Clear();
        idMap.Clear();
        
        // Active objects are destroyed on their own here, and the list is emptied afterwards.
        foreach (var activeObj in activeList)
        {
            DUtil.Destroy(activeObj);
        }
        activeList.Clear();
    }

    #region 规范接口
    /// <summary>
    /// Spawns at the world origin with no rotation.
    /// </summary>
    public static void Spawn(string fileName, Action<GameObject> cb)
    {
        Spawn(fileName, Vector3.zero, Quaternion.identity, cb);
    }

    [LuaInterface.NoToLua]
    public static GameObject SpawnSync(string fileName)
    {
        return SpawnSync(fileName, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
    }

    /// <summary>
    /// The template's own instance ID picks the pool, so repeated calls with the same template
    /// share one pool.
    /// </summary>
    public static GameObject SpawnTemplate(GameObject template, bool identity = false)
    {
        DragonFist.UnityObjectPool<GameObject> objPool = null;
        int id = template.GetInstanceID();
        if (!idMap.TryGetValue(id, out objPool))
        {
            objPool = new DragonFist.UnityObjectPool<GameObject>(template);
            idMap[id] = objPool;
        }

        var obj = Aux(objPool);
        // With identity set, position and rotation are reset to origin and identity. Otherwise
        // SpawnTemplate does not set them.
        if (identity)
        {
            objPool.SetPosAndRot(obj, Vector3.zero, Quaternion.identity);
        }

        return obj;
    }
    #endregion

    /// <summary>
    /// Callback form used by Spawn; cb gets the object once it is placed.
    /// </summary>
    private static void Aux(DragonFist.UnityObjectPool<GameObject> objPool, UnityEngine.Vector3 pos, UnityEngine.Quaternion rot, Action<GameObject> cb = null)
    {
        var obj = Aux(objPool);
        objPool.SetPosAndRot(obj, pos, rot);

        if (cb != null)
        {
            cb(obj);
        }
    }

    private static UnityEngine.GameObject AuxSync(DragonFist.UnityObjectPool<GameObject> objPool, UnityEngine.Vector3 pos, UnityEngine.Quaternion rot)
    {
        var obj = Aux(objPool);
        objPool.SetPosAndRot(obj, pos, rot);

        return obj;
    }
    private static UnityEngine.GameObject Aux(DragonFist.UnityObjectPool<GameObject> objPool)
    {
        // With no PoolRoot, for example before Awake, no object is requested and null is returned.
        if (PoolManager.objRoot == null)
        {
            return null;
        }

        var obj = objPool.Request();
        if (obj == null)
        {
            Debugger.LogError("require obj faild..");
        }
        // Passing false keeps the object's local position, rotation and scale under the root.
        obj.transform.SetParent(PoolManager.objRoot.transform, false);
        // The spawned object's ID is mapped to its pool so that Free can return it later.
        idMap[obj.GetInstanceID()] = objPool;

        activeList.AddLast(obj);

        obj.SetActive(true);

        return obj;
    }

    [LuaInterface.NoToLua]
    static public void Spawn(string fileName, UnityEngine.Vector3 pos, UnityEngine.Quaternion rot, Action<UnityEngine.GameObject> cb)
    {
        DragonFist.UnityObjectPool<UnityEngine.GameObject> objPool = null;
        if (!objResPool.TryGetValue(fileName, out objPool))
        {
            // The prefab is loaded asynchronously, so cb runs only after the load completes.
            ResManager.Instance.LoadAsync(fileName, (res) => {
                // The lookup is repeated because two Spawn calls for one file can both start a
                // load before either finishes. The later callback then reuses the pool made by the
                // first instead of replacing it.
                if (!objResPool.TryGetValue(fileName, out objPool))
                {
                    objPool = new DragonFist.UnityObjectPool<UnityEngine.GameObject>(res as GameObject);
                    objResPool[fileName] = objPool;
                }

                Aux(objPool, pos, rot, cb);
            });
        }
        else
        {
            Aux(objPool, pos, rot, cb);
        }
    }

    [LuaInterface.NoToLua]
    static public UnityEngine.GameObject SpawnSync(string fileName, UnityEngine.Vector3 pos, UnityEngine.Quaternion rot)
    {
        DragonFist.UnityObjectPool<UnityEngine.GameObject> objPool = null;
        if (!objResPool.TryGetValue(fileName, out objPool))
        {
            // Loads the prefab and returns it directly, with the same repeated lookup before a
            // pool is created.
            var res = ResManager.Instance.LoadSync(fileName);
            if (!objResPool.TryGetValue(fileName, out objPool))
            {
                objPool = new DragonFist.UnityObjectPool<UnityEngine.GameObject>(res as GameObject);
                objResPool[fileName] = objPool;
            }

            var go = AuxSync(objPool, pos, rot);
            return go;
        }
        else
        {
            var go = AuxSync(objPool, pos, rot);
            return go;
        }
    }

    /// <summary>
    /// Any object that is not a GameObject is ignored.
    /// </summary>
    static public void Free(System.Object obj)
    {
        GameObject go = obj as GameObject;
        if (go == null)
        {
            return;
        }

        go.SetActive(false);
        // LinkedList.Remove searches the list from its start.
        activeList.Remove(go.gameObject);

        go.transform.SetParent(PoolManager.objRoot.transform, false);
        DragonFist.UnityObjectPool<UnityEngine.GameObject> objPool;
        // Objects whose ID has no pool entry are destroyed instead of being pooled.
        if (idMap.TryGetValue(go.GetInstanceID(), out objPool))
        {
            objPool.Return(go);
        }
        else
        {
            DUtil.Destroy(go);
        }
    }
}

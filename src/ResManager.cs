/*
 * A typed facade over ResLoader: sync and async loads of sprites, fonts and objects, all delegated
 * to the base's generic LoadSync and LoadAsync. Overloads without an index pass -1 as
 * coroutineIndex. Batch async loads fill a list in input order and call back once every load has
 * returned. Update drives the base loader by passing EngineGlobal.TimeDelta to OnUpdate each
 * frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ResManager : ResLoader
{
    public ResManager() {
    }
    /// <summary>
    /// Casts the shared ResLoader singleton, so this is null when that instance is not a
    /// ResManager. When there is no loader yet a ResManager is made, so that is the one shared.
    /// </summary>
    public static new ResManager Instance
    {
        get
        {
            if (FindObjectOfType<ResLoader>() == null)
            {
                new GameObject(typeof(ResManager).Name).AddComponent<ResManager>();
            }
            return MonoSingleton<ResLoader>.Instance as ResManager;
        }
    }
    public override void Init()
    {
        base.Init();

    }

    public bool IsDebugBuild()
    {
        return Debug.isDebugBuild;
    }

    public void LoadSpriteAsync(string fileName, Action<Sprite> finishLoad)
    {
        LoadSpriteAsyncWithIndex(fileName, finishLoad, -1);
    }
    public  void LoadSpriteAsyncWithIndex(string fileName, Action<Sprite> finishLoad, int coroutineIndex)
    {
        LoadAsync<Sprite>(fileName, finishLoad, coroutineIndex);
    }

    public void LoadSpritesAsync(List<string> fileNames, Action<List<Sprite>> finishLoad)
    {
        LoadSpritesAsyncWithIndex(fileNames, finishLoad, -1);
    }
    public void LoadSpritesAsyncWithIndex(List<string> fileNames, Action<List<Sprite>> finishLoad, int coroutineIndex)
    {
        // Prefilled with nulls so each callback writes its own slot, keeping input order whatever
        // order the loads finish in.
        List<Sprite> sprites = new List<Sprite>();
        for (int i = 0; i < fileNames.Count; i++)
        {
            sprites.Add(null);
        }
        
        int count = 0;
        for (int i = 0; i < fileNames.Count; i++)
        {
            string file = fileNames[i];
            // A per-iteration copy, so each lambda captures its own slot rather than the loop
            // variable.
            int index = i;
            LoadAsync<Sprite>(file, (Sprite o) =>
            {
                sprites[index] = o;
                count++;
                // For names [a,b,c], if b returns first it fills slot 1 and count becomes 1;
                // finishLoad fires once, when count reaches 3.
                if (sprites.Count == count)
                    finishLoad(sprites);
            }, coroutineIndex);
        }
    }

    public void LoadAsync(string fileName, Action<UnityEngine.Object> finishLoad)
    {
        LoadAsyncWithIndex(fileName, finishLoad, -1);
    }

    public void LoadAsyncWithIndex(string fileName, Action<UnityEngine.Object> finishLoad, int coroutineIndex)
    {
        LoadAsync<UnityEngine.Object>(fileName, finishLoad, coroutineIndex);
    }
    public void LoadObjsAsync(List<string> fileNames, Action<List<UnityEngine.Object>> finishLoad)
    {
        LoadObjsAsyncWithIndex(fileNames, finishLoad, -1);
    }
    public void LoadObjsAsyncWithIndex(List<string> fileNames, Action<List<UnityEngine.Object>> finishLoad, int coroutineIndex)
    {
        // The same ordered-slot pattern as the sprite batch, for plain objects.
        List<UnityEngine.Object> objs = new List<UnityEngine.Object>();
        for (int i = 0; i < fileNames.Count; i++)
        {
            objs.Add(null);
        }

        int count = 0;
        for (int i = 0; i < fileNames.Count; i++)
        {
            string file = fileNames[i];
            int index = i;
            LoadAsync<UnityEngine.Object>(file, (UnityEngine.Object o) =>
            {
                objs[index] = o;
                count++;
                if (objs.Count == count)
                    finishLoad(objs);
            }, coroutineIndex);
        }
    }
    public Font LoadFontSync(string path)
    {
        return LoadSync<Font>(path);
    }
    public Sprite LoadSpriteSync(string fileName)
    {
        return LoadSync<Sprite>(fileName);
    }

    public List<Sprite> LoadSpritesSync(List<string> fileNames)
    {
        // One entry per name in the same order, each loaded synchronously before the next.
        List<Sprite> sprites = new List<Sprite>();
        for (int i = 0; i < fileNames.Count; i++)
        {
            Sprite sprite = LoadSync<Sprite>(fileNames[i]);
            sprites.Add(sprite);
        }
        return sprites;
    }

    public UnityEngine.Object LoadSync(string fileName)
    {
        return LoadSync<UnityEngine.Object>(fileName);
    }

    public List<UnityEngine.Object> LoadObjsSync(List<string> fileNames)
    {
        List<UnityEngine.Object> objs = new List<UnityEngine.Object>();
        for (int i = 0; i < fileNames.Count; i++)
        {
            UnityEngine.Object obj = LoadSync<UnityEngine.Object>(fileNames[i]);
            objs.Add(obj);
        }
        return objs;
    }

    public void Update()
    {
        // The base loader advances only through this call, so its OnUpdate work depends on this
        // component being active.
        OnUpdate(EngineGlobal.TimeDelta);
    }
}

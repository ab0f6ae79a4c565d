using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnitySolution.Loader;
using UnityEngine;

namespace UnitySolution
{
    /// <summary>
    /// BUNDLE keeps a bundle open once read, so its other assets load without reading it again;
    /// Persistance reads the bundle file for each load and closes it after.
    /// </summary>
    public enum LoadType
    {
        BUNDLE,
        Persistance,
    }

    /// <summary>
    /// Loads assets by their project path ("Assets/RawResources/...") from the asset bundles the
    /// update puts in one folder. The index file there names, one asset a line, the bundle that
    /// holds it: "key|bundle file", where key is the asset path, or in HashMode the MD5 hex of the
    /// lower-cased path. When Encypted, a bundle's bytes pass through the encryptdecrypt library
    /// before use. Loaded assets are kept until Unload.
    /// </summary>
    public class AutoPackLoader
    {
        private static AutoPackLoader instance;

        public static AutoPackLoader Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AutoPackLoader();
                }
                return instance;
            }
        }

        public static bool Encypted;
        public static Action<string> log;

        public bool HashMode;
        /// <summary>
        /// Asynchronous loads run in this many queues, one load per queue a frame.
        /// </summary>
        public int CoroutineCount = 1;

        private string dir;
        private LoadType loadType;
        private Dictionary<string, string> index = new Dictionary<string, string>();
        private Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
        private Dictionary<string, UnityEngine.Object> loaded = new Dictionary<string, UnityEngine.Object>();
        private List<Queue<Action>> queues = new List<Queue<Action>>();

        public void Initialise(string dir, LoadType loadType)
        {
            Unload();
            this.dir = dir;
            this.loadType = loadType;
            index.Clear();
        }

        /// <summary>
        /// Reads the index file from the folder; false when it is missing or unreadable.
        /// </summary>
        public void LoadPackData(string indexFile, Action<bool> onLoaded)
        {
            bool ok = PackIndex.Read(Path.Combine(dir, indexFile), index);
            Log("pack index " + indexFile + (ok ? ": " + index.Count + " assets" : " could not be read"));
            if (onLoaded != null)
            {
                onLoaded(ok);
            }
        }

        public bool IsInBundle(string assetPath)
        {
            return index.ContainsKey(Key(assetPath));
        }

        /// <summary>
        /// The asset, or null when it is not in the bundles or is not a T. unload: do not keep it;
        /// instantiate: hand back a copy.
        /// </summary>
        public T LoadDataSync<T>(string assetPath, bool unload, bool instantiate = false) where T : UnityEngine.Object
        {
            UnityEngine.Object asset;
            if (!loaded.TryGetValue(assetPath, out asset) || asset == null)
            {
                string bundleFile;
                if (!index.TryGetValue(Key(assetPath), out bundleFile))
                {
                    return null;
                }
                AssetBundle bundle = OpenBundle(bundleFile);
                if (bundle == null)
                {
                    return null;
                }
                asset = bundle.LoadAsset(assetPath, typeof(T));
                if (loadType == LoadType.Persistance)
                {
                    bundle.Unload(false);
                }
                if (asset == null)
                {
                    Log("asset " + assetPath + " is not a " + typeof(T).Name + " in " + bundleFile);
                    return null;
                }
                if (!unload)
                {
                    loaded[assetPath] = asset;
                }
            }
            T ret = asset as T;
            return instantiate && ret != null ? UnityEngine.Object.Instantiate(ret) : ret;
        }

        /// <summary>
        /// Loads on queue coroutineIndex (negative: the first) a frame or more later and calls back.
        /// </summary>
        public void LoadDataAsync<T>(string assetPath, bool unload, bool instantiate, Action<T> onLoaded, int coroutineIndex) where T : UnityEngine.Object
        {
            int n = Math.Max(1, CoroutineCount);
            while (queues.Count < n)
            {
                queues.Add(new Queue<Action>());
            }
            var queue = queues[coroutineIndex < 0 ? 0 : coroutineIndex % n];
            queue.Enqueue(() => onLoaded(LoadDataSync<T>(assetPath, unload, instantiate)));
            if (queue.Count == 1)
            {
                MonoNewSingleton<CoroutineManager>.Instance.StartCoroutine(RunQueue(queue));
            }
        }

        private IEnumerator RunQueue(Queue<Action> queue)
        {
            while (queue.Count > 0)
            {
                yield return null;
                queue.Peek()();
                queue.Dequeue();
            }
        }

        public void Unload()
        {
            loaded.Clear();
            foreach (var bundle in bundles.Values)
            {
                bundle.Unload(false);
            }
            bundles.Clear();
        }

        public void Unload(string assetPath)
        {
            loaded.Remove(assetPath);
        }

        private AssetBundle OpenBundle(string bundleFile)
        {
            AssetBundle bundle;
            if (bundles.TryGetValue(bundleFile, out bundle))
            {
                return bundle;
            }
            try
            {
                byte[] bytes = File.ReadAllBytes(Path.Combine(dir, bundleFile));
                if (Encypted)
                {
                    bytes = EncryptDecryptDLL.decryptFile(bytes);
                }
                bundle = AssetBundle.LoadFromMemory(bytes);
            }
            catch (Exception e)
            {
                Log("bundle " + bundleFile + " could not be read: " + e.Message);
                return null;
            }
            if (bundle != null && loadType == LoadType.BUNDLE)
            {
                bundles[bundleFile] = bundle;
            }
            return bundle;
        }

        private string Key(string assetPath)
        {
            if (!HashMode)
            {
                return assetPath;
            }
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(assetPath.ToLowerInvariant()));
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }

        private static void Log(string str)
        {
            if (log != null)
            {
                log(str);
            }
        }
    }
}

namespace UnitySolution.Loader
{
    /// <summary>
    /// The pack index: one "key|bundle file" a line.
    /// </summary>
    public static class PackIndex
    {
        public static bool Read(string file, Dictionary<string, string> index)
        {
            if (!File.Exists(file))
            {
                return false;
            }
            foreach (var line in File.ReadAllLines(file))
            {
                int bar = line.IndexOf('|');
                if (bar > 0)
                {
                    index[line.Substring(0, bar)] = line.Substring(bar + 1).Trim();
                }
            }
            return true;
        }
    }
}

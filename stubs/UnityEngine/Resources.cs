// Stand-in for UnityEngine.Resources (Unity engine): loads from Application.dataPath + "/Resources".
// A path names a file without its last extension. GameObject: `<path>.prefab` (PrefabLoader's JSON format);
// TextAsset: any other file's bytes; a component type: the prefab's component; a ScriptableObject: `<path>.asset`
// (PrefabLoader.LoadAsset's JSON); any other Object type: a blank placeholder of that type named after the file
// (art is not in the repository). A load of Object takes the type Unity's importer gives the file: .prefab
// GameObject, .ttf/.otf Font, .wav/.ogg/.mp3 AudioClip, .png/.jpg Texture2D, .asset its ScriptableObject, else
// TextAsset. Missing: null. Loads are cached. UnloadAsset throws for a GameObject or Component, as Unity's does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public sealed partial class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_Cache = new Dictionary<(string, Type), Object>();

        internal static void ClearCache() { lock (s_Cache) s_Cache.Clear(); }

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue((path, systemTypeInstance), out var hit) && hit) return hit;
                var obj = LoadUncached(path, systemTypeInstance);
                if (obj != null) s_Cache[(path, systemTypeInstance)] = obj;
                return obj;
            }
        }

        static string FindFile(string path, bool prefab)
        {
            string full = Path.Combine(Application.dataPath, "Resources", path);
            string dir = Path.GetDirectoryName(full), stem = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            return Directory.EnumerateFiles(dir)
                .Where(f => Path.GetFileNameWithoutExtension(f) == stem && !f.EndsWith(".meta"))
                .OrderBy(f => f.EndsWith(".prefab") == prefab ? 0 : 1)
                .FirstOrDefault();
        }

        static Object LoadUncached(string path, Type type)
        {
            bool wantsPrefab = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            string file = FindFile(path, wantsPrefab || type == typeof(Object));
            return file == null ? null : FromFile(file, file, type);
        }

        // The asset `file` (named `name`) gives for a load of `type`; Resources and AssetBundle load through here.
        internal static Object FromFile(string name, string file, Type type)
        {
            string ext = Path.GetExtension(name).ToLowerInvariant(), stem = Path.GetFileNameWithoutExtension(name);
            if (type == typeof(Object))
                type = ext == ".prefab" ? typeof(GameObject) : ext == ".ttf" || ext == ".otf" ? typeof(Font)
                    : ext == ".wav" || ext == ".ogg" || ext == ".mp3" ? typeof(AudioClip)
                    : ext == ".png" || ext == ".jpg" ? typeof(Texture2D) : ext == ".asset" ? typeof(ScriptableObject) : typeof(TextAsset);
            bool wantsPrefab = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            if (ext == ".prefab" && wantsPrefab)
            {
                var go = PrefabLoader.Load(file);
                return type == typeof(GameObject) ? go : go.GetComponent(type);
            }
            if (type == typeof(TextAsset)) return new TextAsset(File.ReadAllBytes(file), stem);
            Object o;
            if (ext == ".asset" && typeof(ScriptableObject).IsAssignableFrom(type)) o = PrefabLoader.LoadAsset(file);
            else if (type == typeof(Texture2D)) o = new Texture2D(1, 1);
            else if (wantsPrefab || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
            else o = (Object)Activator.CreateInstance(type);
            if (!type.IsInstanceOfType(o)) return null;
            o.name = stem;
            return o;
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var r = new ResourceRequest { asset = Load(path, type) };
            r.Complete();
            return r;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            if (assetToUnload is GameObject || assetToUnload is Component)
                throw new ArgumentException("UnloadAsset takes an asset, not a GameObject or Component");
            lock (s_Cache)
                foreach (var k in s_Cache.Where(p => ReferenceEquals(p.Value, assetToUnload)).Select(p => p.Key).ToList()) s_Cache.Remove(k);
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }
}

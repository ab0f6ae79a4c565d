// Stand-in for UnityEngine.AssetBundle (Unity engine): a bundle is a zip archive of asset files named by asset path
// (matched ignoring case); LoadAsset builds an asset from its file as Resources does: `.prefab` (PrefabLoader's JSON)
// gives the GameObject or its component, TextAsset the file's bytes, any other Object type a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public partial class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> m_Files = new Dictionary<string, byte[]>();

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            try
            {
                var bundle = new AssetBundle();
                using (var zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
                    foreach (var e in zip.Entries.Where(e => e.Length > 0 || !e.FullName.EndsWith("/")))
                    {
                        var ms = new MemoryStream();
                        using (var s = e.Open()) s.CopyTo(ms);
                        bundle.m_Files[e.FullName.ToLowerInvariant()] = ms.ToArray();
                    }
                return bundle;
            }
            catch (InvalidDataException)
            {
                Debug.LogError("AssetBundle: data is not a bundle");
                return null;
            }
        }

        public string[] GetAllAssetNames() => m_Files.Keys.ToArray();

        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type)
        {
            if (!m_Files.TryGetValue(name.ToLowerInvariant(), out var bytes)) return null;
            string stem = Path.GetFileNameWithoutExtension(name);
            bool wantsPrefab = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            if (name.EndsWith(".prefab", StringComparison.OrdinalIgnoreCase) && (wantsPrefab || type == typeof(Object)))
            {
                string tmp = Path.GetTempFileName();
                try
                {
                    File.WriteAllBytes(tmp, bytes);
                    var go = PrefabLoader.Load(tmp);
                    return wantsPrefab && type != typeof(GameObject) ? go.GetComponent(type) : go;
                }
                finally { File.Delete(tmp); }
            }
            if (type == typeof(TextAsset) || type == typeof(Object)) return new TextAsset(bytes, stem);
            if (wantsPrefab || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
            var o = (Object)Activator.CreateInstance(type);
            o.name = stem;
            return o;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            m_Files.Clear();
            m_Destroyed = true;
        }
    }
}

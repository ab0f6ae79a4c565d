// Stand-in for UnityEngine.AssetBundle (Unity engine): a bundle is a zip archive of asset files named by asset path
// (matched ignoring case); LoadAsset builds an asset from its file as Resources does (by its type, or for Object by
// the file's type).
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
            string tmp = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(tmp, bytes);
                return Resources.FromFile(name, tmp, type);
            }
            finally { File.Delete(tmp); }
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            m_Files.Clear();
            m_Destroyed = true;
        }
    }
}

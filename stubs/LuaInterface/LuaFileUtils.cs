// Replacement for tolua's LuaFileUtils, LuaLooper and StringBuilderCache: script search paths and file reads, the
// per-frame collect of released objects, and a StringBuilder source.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LuaInterface
{
    public class LuaFileUtils
    {
        static LuaFileUtils instance;
        public static LuaFileUtils Instance
        {
            get { return instance ?? (instance = new LuaFileUtils()); }
            set { instance = value; }
        }

        // Patterns such as "/dir/?.lua" or "/dir/?", '?' standing for the file name.
        readonly List<string> searchPaths = new List<string>();

        public void AddSearchPath(string path)
        {
            if (!searchPaths.Contains(path)) searchPaths.Add(path);
        }

        /// <summary>The first search path holding fileName, or null.</summary>
        public string FindFile(string fileName)
        {
            if (Path.IsPathRooted(fileName) && File.Exists(fileName)) return fileName;
            foreach (string pattern in searchPaths)
            {
                string name = pattern.EndsWith("?.lua") && fileName.EndsWith(".lua") ? fileName.Substring(0, fileName.Length - 4) : fileName;
                string path = pattern.Replace("?", name);
                if (File.Exists(path)) return path;
            }
            return null;
        }

        public byte[] ReadFile(string fileName)
        {
            string path = FindFile(fileName);
            return path == null ? null : File.ReadAllBytes(path);
        }

        /// <summary>Where fileName was looked for, as Lua's require lists it.</summary>
        public string FindFileError(string fileName)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string pattern in searchPaths)
                sb.Append("\n\tno file '").Append(pattern.Replace("?", fileName)).Append('\'');
            return sb.ToString();
        }
    }

    /// <summary>Runs the Lua state's per-frame work: frees what was queued for release.</summary>
    public class LuaLooper : UnityEngine.MonoBehaviour
    {
        public LuaState luaState;

        void LateUpdate()
        {
            if (luaState != null && luaState.L != IntPtr.Zero) luaState.Collect();
        }
    }

    public static class StringBuilderCache
    {
        public static StringBuilder Acquire(int capacity = 256) { return new StringBuilder(capacity); }
    }
}

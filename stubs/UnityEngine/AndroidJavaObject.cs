// Stand-in for UnityEngine.AndroidJavaObject (Unity engine): there is no Java VM. Each call is recorded in Calls and
// answered with the type's default; an answer of an object type is a new AndroidJavaObject standing for it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class AndroidJavaObject : IDisposable
    {
        public static readonly List<(string target, string member, object[] args)> Calls = new List<(string, string, object[])>();
        public readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Record("<init>", args);
        }

        protected void Record(string member, object[] args)
        {
            lock (Calls) Calls.Add((className, member, args));
        }

        protected T Answer<T>(string member, object[] args)
        {
            Record(member, args);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + member) : default(T);
        }

        public void Call(string methodName, params object[] args) => Record(methodName, args);
        public T Call<T>(string methodName, params object[] args) => Answer<T>(methodName, args);
        public void CallStatic(string methodName, params object[] args) => Record(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Answer<T>(methodName, args);
        public T GetStatic<T>(string fieldName) => Answer<T>(fieldName, new object[0]);
        public void Dispose() { }
    }
}

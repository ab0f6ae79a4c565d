// Stand-in for UnityEngine.MonoBehaviour (Unity engine): messages found by name (private too) and called in
// Unity's order by the frame loop in EngineHost; coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started, m_EnabledCalled;
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();

        // The most derived method of that name taking no argument, else one taking one argument.
        internal static MethodInfo FindMethod(Type type, string name)
        {
            lock (s_Methods)
            {
                if (s_Methods.TryGetValue((type, name), out var m)) return m;
                MethodInfo one = null;
                for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                    foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && !mi.ContainsGenericParameters)
                        {
                            int n = mi.GetParameters().Length;
                            if (n == 0) { m = mi; break; }
                            if (n == 1 && one == null) one = mi;
                        }
                return s_Methods[(type, name)] = m ?? one;
            }
        }

        // Calls the message if the script has it; an exception is logged, as Unity does, and the loop goes on.
        internal bool Send(string message, object arg = null)
        {
            var m = FindMethod(GetType(), message);
            if (m == null) return false;
            var ps = m.GetParameters();
            if (ps.Length == 1 && (arg == null ? ps[0].ParameterType.IsValueType : !ps[0].ParameterType.IsInstanceOfType(arg))) return false;
            try
            {
                if (m.Invoke(this, ps.Length == 0 ? null : new[] { arg }) is IEnumerator e) StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            return true;
        }

        internal void OnBecameActive()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                Send("Awake");
                if (m_Destroyed || !gameObject.m_ActiveInHierarchy) return;
            }
            ApplyEnabled();
        }

        internal void OnBecameInactive()
        {
            ApplyEnabled();
            StopAllCoroutines();
        }

        internal void ApplyEnabled()
        {
            bool want = m_Enabled && !m_Destroyed && gameObject.m_ActiveInHierarchy;
            if (want == m_EnabledCalled) return;
            m_EnabledCalled = want;
            Send(want ? "OnEnable" : "OnDisable");
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = FindMethod(GetType(), methodName);
            if (m == null) { Debug.LogError($"Coroutine '{methodName}' couldn't be started!"); return null; }
            var e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return StartCoroutine(e);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_Destroyed || !gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            EngineHost.s_Coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.m_Owner == this) routine.Stop(); }
        public void StopAllCoroutines()
        {
            foreach (var co in EngineHost.s_Coroutines.ToArray()) if (co.m_Owner == this) co.Stop();
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);
        /// <summary>
        /// Unity throws a UnityException for a repeat rate that is negative or above 0 but not
        /// above 0.00001 (0 itself is allowed); this stub stores any rate without a check.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
            => EngineHost.s_Invokes.Add(new EngineHost.InvokeEntry { Owner = this, Method = methodName, Due = Time.time + time, Rate = repeatRate });

        public static void print(object message) => Debug.Log(message);
    }
}

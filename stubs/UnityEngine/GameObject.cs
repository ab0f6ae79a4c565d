// Stand-in for UnityEngine.GameObject (Unity engine): components, hierarchy activation and lookups.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true, m_ActiveInHierarchy, m_IsAsset, m_Pending;
        internal LoadedScene m_Scene;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components) : this(name, EngineHost.s_BuildingAsset, components) { }

        internal GameObject(string name, bool asAsset, Type[] components)
        {
            this.name = name;
            m_IsAsset = asAsset;
            var tt = components.Any(t => typeof(RectTransform).IsAssignableFrom(t)) ? typeof(RectTransform) : typeof(Transform);
            AttachComponent((Component)Activator.CreateInstance(tt, true));
            if (!asAsset)
            {
                EngineHost.s_Objects.Add(this);
                m_Scene = SceneManager.ActiveSceneData;
                m_Pending = SceneManager.s_Building;
                m_ActiveInHierarchy = !m_Pending;
            }
            foreach (var t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public Transform transform => (Transform)m_Components[0];
        public GameObject gameObject => this;
        /// <summary>
        /// Unity accepts only layers 0 to 31 and logs an error for any other value; this stub
        /// stores any int.
        /// </summary>
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Unity reports an error when a tag that is not defined is set or compared; this stub
        /// stores any string and compares it plainly.
        /// </summary>
        public bool CompareTag(string t) => tag == t;
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => m_ActiveInHierarchy && !m_Destroyed;

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            RefreshActive();
        }

        internal void RefreshActive()
        {
            bool now = !m_IsAsset && !m_Pending && !m_Destroyed && m_ActiveSelf && (transform.parent == null || transform.parent.gameObject.m_ActiveInHierarchy);
            if (now == m_ActiveInHierarchy) return;
            m_ActiveInHierarchy = now;
            foreach (var c in m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed && m_ActiveInHierarchy == now)
                {
                    if (now) mb.OnBecameActive(); else mb.OnBecameInactive();
                }
            foreach (var ch in transform.m_Children.ToArray()) ch.gameObject.RefreshActive();
        }

        // Runs Awake/OnEnable over a tree that was built inactive (a clone or a scene builder's objects).
        internal void ActivateTree()
        {
            m_ActiveInHierarchy = false;
            foreach (var t in transform.Walk()) t.gameObject.m_ActiveInHierarchy = false;
            RefreshActive();
        }

        internal void SetScene(LoadedScene s)
        {
            foreach (var t in transform.Walk()) t.gameObject.m_Scene = s;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            // Only the attribute's m_Type0 is added here when missing; Unity's RequireComponent
            // can name up to three types and adds each one that is missing.
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.m_Type0 != null && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            if (type == typeof(RectTransform))
            {
                if (transform is RectTransform) return transform;
                return transform.ReplaceWithRect();
            }
            var c = (Component)Activator.CreateInstance(type, true);
            if (c is MonoBehaviour mb && !m_IsAsset) EngineHost.Register(mb);
            AttachComponent(c);
            return c;
        }

        internal void AttachComponent(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour mb && m_ActiveInHierarchy) mb.OnBecameActive();
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in m_Components) if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }
        public T[] GetComponents<T>() => m_Components.Where(c => !c.m_Destroyed && c is T).Cast<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive)
            => ComponentsInChildren(type, includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => ComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();

        IEnumerable<Component> ComponentsInChildren(Type type, bool includeInactive)
        {
            foreach (var t in transform.Walk(includeInactive ? null : (Func<Transform, bool>)(x => x.gameObject.activeInHierarchy || x.gameObject.m_IsAsset)))
                foreach (var c in t.gameObject.m_Components)
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
        }

        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
        public Component GetComponentInParent(Type type) => ComponentsInParent(type, false).FirstOrDefault();

        IEnumerable<Component> ComponentsInParent(Type type, bool includeInactive)
        {
            for (var t = transform; t != null; t = t.parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy && !m_IsAsset) continue;
                foreach (var c in t.gameObject.m_Components)
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        public static GameObject Find(string name)
        {
            bool rootOnly = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (var go in EngineHost.s_Objects.ToArray())
            {
                if (!go.activeInHierarchy || go.name != parts[0] || (rootOnly && go.transform.parent != null)) continue;
                if (parts.Length == 1) return go;
                var t = go.transform.Find(parts[1]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool found = false;
            // This loop does not check the object's active state, whereas Unity's SendMessage
            // sends nothing to an inactive object.
            foreach (var c in m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed) found |= mb.Send(methodName, value);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessage {methodName} has no receiver!");
        }

        // Unity's destruction: OnDisable over the active tree, then OnDestroy for what had been awake.
        internal void DestroyTree()
        {
            if (m_Destroyed) return;
            var all = transform.Walk().Select(t => t.gameObject).ToList();
            bool wasActive = m_ActiveInHierarchy;
            m_ActiveSelf = false;
            if (wasActive) RefreshActive();
            foreach (var go in all)
                foreach (var c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) mb.Send("OnDestroy");
            transform.DetachFromParent();
            foreach (var go in all)
            {
                go.m_Destroyed = true;
                foreach (var c in go.m_Components) { c.m_Destroyed = true; if (c is MonoBehaviour mb) EngineHost.Unregister(mb); }
                EngineHost.s_Objects.Remove(go);
            }
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DragonFist
{
    /// <summary>
    /// Copies of one template: Request hands out a returned copy or instantiates a new one, Return
    /// keeps it for the next Request. Enumerating gives the copies kept in the pool.
    /// </summary>
    public class UnityObjectPool<T> : IEnumerable<T> where T : Object
    {
        private T template;
        private List<T> pool = new List<T>();

        public UnityObjectPool(T template)
        {
            this.template = template;
        }

        public T Request()
        {
            while (pool.Count > 0)
            {
                var obj = pool[pool.Count - 1];
                pool.RemoveAt(pool.Count - 1);
                if (obj != null)
                {
                    return obj;
                }
            }
            if (template == null)
            {
                return null;
            }
            return Object.Instantiate(template);
        }

        public void Return(T obj)
        {
            if (obj != null && !pool.Contains(obj))
            {
                pool.Add(obj);
            }
        }

        public void SetPosAndRot(T obj, Vector3 pos, Quaternion rot)
        {
            var go = obj as GameObject;
            var trans = go != null ? go.transform : (obj as Component).transform;
            trans.position = pos;
            trans.rotation = rot;
        }

        public void Clear()
        {
            pool.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return pool.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

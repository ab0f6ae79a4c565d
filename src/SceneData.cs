/*
 * ListAsset wraps a serializable list with a typed indexer and an Add that casts each item to T.
 * TableAsset also indexes the elements in a dictionary under the value of a public field named id
 * or Id, found by reflection. It fills the index either item by item through Add or all at once in
 * OnLoaded. Load(byte[]) throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ListAsset<T> : DragonScriptableObject, IDataCollection
{
    public List<T> elements = new List<T>();

    public virtual void Add(object data)
    {
        // An item that is not a T throws InvalidCastException here.
        this.elements.Add((T)data);
    }

    public T this[int idx]
    {
        get
        {
            return elements[idx];
        }
    }

    /// <summary>
    /// Returns the list itself as an IEnumerable.
    /// </summary>
    public System.Collections.IEnumerable GetEnumerator()
    {
        return elements;
    }

    public virtual void OnLoaded()
    {
    }

    public void Load(byte[] bytes)
    {
        throw new NotSupportedException();
    }
}

[Serializable]
public class TableAsset<K, T> : ListAsset<T>
{
    /// <summary>
    /// Unity does not serialize Dictionary, so after deserialization this is empty until OnLoaded
    /// fills it from elements.
    /// </summary>
    protected Dictionary<K, T> table = new Dictionary<K, T>();

    public override void Add(object data)
    {
        base.Add(data);
        // GetField is case-sensitive. A T with both id and Id is indexed under both values.
        var field = typeof(T).GetField("id");
        if (field != null) {
            var val = field.GetValue(data);
            // Dictionary.Add throws ArgumentException on a repeated key. Two elements with id 3
            // make the second Add fail.
            table.Add((K)val, (T)data);
        }

        field = typeof(T).GetField("Id");
        if (field != null) {
            var val = field.GetValue(data);
            table.Add((K)val, (T)data);
        }
    }

    public override void OnLoaded()
    {
        // The table is not cleared first, so every key added here must be new to it.
        var field = typeof(T).GetField("id");
        if (field != null) {
            foreach (var e in elements) {
                var val = field.GetValue(e);
                table.Add((K)val, e);
            }
        }

        field = typeof(T).GetField("Id");
        if (field != null) {
            foreach (var e in elements) {
                var val = field.GetValue(e);
                table.Add((K)val, e);
            }
        }
    }

    public T GetByKey(K id)
    {
        T value;
        // A missing key yields default(T), for example null when T is a class.
        this.table.TryGetValue(id, out value);
        return value;
    }
}

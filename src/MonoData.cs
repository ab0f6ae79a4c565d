/*
 * Attaches a public dictionary of arbitrary values, keyed by string, to a GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonoData : MonoBehaviour
{
    public Dictionary<string, object> dict = new Dictionary<string, object>();

    void Start()
    {
    }

    void Update()
    {
    }
}

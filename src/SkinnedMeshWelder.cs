/*
 * Plain skinning data holders: a vertex index with its local position and weight, and a list of
 * such entries tied to one transform.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;

internal class CVertexWeight {
    public int index;
    public Vector3 localPosition;
    public float weight;

    public CVertexWeight(int i, Vector3 p, float w) {
        index = i;
        localPosition = p;
        weight = w;
    }
}

internal class CWeightList {
    public Transform transform;
    public ArrayList weights;

    public CWeightList() {
        weights = new ArrayList();
    }
}

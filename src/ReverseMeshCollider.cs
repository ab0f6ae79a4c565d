/*
 * Turns the MeshCollider's mesh inside out so rays from the opposite side hit it, by negating
 * every normal and swapping the first two indices of each triangle to reverse its winding. It does
 * nothing on an inactive object or when any axis of world scale is below 0.05 or above 1000.
 */
using UnityEngine;


public class ReverseMeshCollider : MonoBehaviour
{

    void Start()
    {

    }

    public void Reverse()
    {
        if (!gameObject.activeInHierarchy)
            return;
        if (transform.lossyScale.x < 0.05f || transform.lossyScale.y < 0.05f || transform.lossyScale.z < 0.05f)
            return;
        if (transform.lossyScale.x > 1000f || transform.lossyScale.y > 1000f || transform.lossyScale.z > 1000f )
            return;

        var coll = GetComponent<MeshCollider>();
        var mesh = coll.sharedMesh;
        // Works on a copy so the original shared mesh stays untouched.
        var newMesh = Object.Instantiate(mesh);

        var normals = newMesh.normals;
        for (int i = 0; i < normals.Length; ++i) {
            normals[i] = -normals[i];
        }
        newMesh.normals = normals;

        for (int i = 0; i < newMesh.subMeshCount; ++i)
        {
            var subTriangles = newMesh.GetTriangles(i);
            for (int j =0; j < subTriangles.Length; j += 3)
            {
                int temp = subTriangles[j];
                subTriangles[j] = subTriangles[j + 1];
                subTriangles[j + 1] = temp;
            }
            newMesh.SetTriangles(subTriangles, i);
        }

        // Clearing the mesh before reassigning makes the collider take up the new geometry.
        coll.sharedMesh = null;
        coll.sharedMesh = newMesh;
    }

}

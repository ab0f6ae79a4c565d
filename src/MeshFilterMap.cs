/*
 * Holds a shader, a 2D texture and an index together.
 */
using UnityEngine;

class MeshFilterMap
{
    public Shader shader;
    public Texture2D tex2D;

    public int index;
}

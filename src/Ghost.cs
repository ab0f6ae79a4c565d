/*
 * Makes a flat, fading copy of a target object. Init measures the target with its x rotation
 * cleared and renders it into a texture through RenderTextureGenerator. It puts that texture on a
 * quad the size of the target's bounds, then restores the target's rotation and places the quad
 * near the target's bottom-left. Update then fades the quad's material alpha toward zero each
 * frame. Init can be called again on the same instance, which is how pooled ghosts are reused.
 */
using UnityEngine;

public class Ghost : MonoBehaviour
{


    Material material;
    /// <summary>
    /// Alpha speed per second.
    /// </summary>
    float alphaSpeed;
    public float alpha;
    public RenderTexture rt;
    public RenderTextureGenerator RtGen;
    // Use this for initialization
    void Start()
    {
    }

    public void Init(Camera sourceCamera, GameObject go, float alphaSpeed, Material renderMat)
    {
        Vector3 OriginalEulerAngles = go.transform.eulerAngles;
        go.transform.rotation = Quaternion.Euler(new Vector3(0, go.transform.rotation.eulerAngles.y, go.transform.rotation.eulerAngles.z));
        MeshRenderer renderer = go.transform.GetComponent<MeshRenderer>();
        Bounds bounds = renderer.bounds;
        Vector3 bottomLeft = new Vector3(bounds.center.x - bounds.extents.x, bounds.center.y - bounds.extents.y, bounds.center.z);

        Mesh mesh = null;
            mesh = MeshGenerator.CreateSquareMesh(bounds.size.x, bounds.size.y, 1, 1);
        

        // The generator is created once and kept, so later Init calls on a reused ghost share it.
        if (RtGen == null) {
            RtGen = new RenderTextureGenerator(256, 0);
        }

        rt = RtGen.GetTargetRenderTexture(sourceCamera, go, renderMat);
        MeshFilter mf = gameObject.GetComponent<MeshFilter>();
        MeshRenderer mr = gameObject.GetComponent<MeshRenderer>();
        // Components are added only on the first Init; a reused ghost finds and keeps its existing
        // ones.
        if (!mf) {
            mf = gameObject.AddComponent<MeshFilter>();
            mr = gameObject.AddComponent<MeshRenderer>();
        }

        mf.sharedMesh = mesh;
        mr.material = renderMat;
        mr.material.mainTexture = rt;

        go.transform.eulerAngles = OriginalEulerAngles;
        Vector3 position = go.transform.position;
        gameObject.transform.rotation = go.transform.rotation;

        Vector3 eulerAngles = go.transform.rotation.eulerAngles;
        // An x angle above 180 is folded back, e.g. 350 becomes 10, before y is dropped to 0
        // below.
        if (eulerAngles.x > 180) {
            eulerAngles = new Vector3(360 - eulerAngles.x, eulerAngles.y, eulerAngles.z);
        }
        gameObject.transform.rotation = Quaternion.Euler(new Vector3(eulerAngles.x, 0, eulerAngles.z));
        gameObject.transform.localScale = go.transform.localScale;

        // The ghost is shifted by the offset from the target's pivot to its bottom-left corner,
        // and z is then reset to the target's depth.
        position += (bottomLeft - go.transform.position);
        position.z = (go.transform.position.z);
        gameObject.transform.position = position;

        material = mr.material;
        alpha = 1;
        this.alphaSpeed = alphaSpeed;
    }


    /// <summary>
    /// Creates an unparented ghost with fade speed 1.
    /// </summary>
    public static Ghost CreateGhost(Camera sourceCamera, GameObject go, Material renderMaterial)
    {
        GameObject ghost = new GameObject("Ghost");
        Ghost comp = ghost.AddComponent<Ghost>();
        comp.Init(sourceCamera, go ,1, renderMaterial);
        return comp;
    }
    // Update is called once per frame
    void Update()
    {
        // A fade speed of 0 leaves the ghost fully opaque.
        if (alphaSpeed > 0) {
            Color color = material.color;
            // The Lerp gives an exponential decay that never reaches exactly 0: with speed 1 and
            // deltaTime 0.02, alpha goes 1, 0.98, 0.9604, and so on.
            alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * alphaSpeed);
            color.a = alpha;
            material.color = color;
        }
    }
}

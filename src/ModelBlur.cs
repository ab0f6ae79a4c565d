/*
 * Plays a dissolve effect for a model: SetDead renders the model into a render texture shown on a
 * quad held in one of ten slots, and the Free coroutine blurs, squashes and fades that quad before
 * restoring the model and releasing the slot. The quad's name carries the slot index so Free can
 * find its state.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class ModelBlur : MonoBehaviour
{

    private const float FreeTime = 1.5f;

    public Shader blur;
    public Camera camera;

    public Material m;
    private Color c = new Color(1, 1, 1, 0);
    /// <summary>
    /// Slot arrays are indexed by the index argument, which must be 0 to 9.
    /// </summary>
    public Material[] materials = new Material[10];
    private RenderTextureGenerator[] rtGens = new RenderTextureGenerator[10];
    private RenderTexture[] rt = new RenderTexture[10];
    private Vector3[] pos = new Vector3[10];
    private GameObject[] go = new GameObject[10];

    public void SetDead(GameObject obj, int index, int renderQ)
    {
        GetRenderTexture(obj, index, renderQ);
    }

    private void GetRenderTexture(GameObject obj, int index, int renderQ)
    {
        GameObject go = new GameObject(index.ToString());
        Vector3 save = obj.transform.eulerAngles;
        MeshRenderer mr = obj.GetComponent<MeshRenderer>();
        go.transform.position = mr.bounds.center;
        // The quad copies only the model's tilt about x folded into 0 to 180, so 350 becomes 10
        // and 30 stays 30; the model's x rotation is zeroed for the capture and restored
        // afterwards.
        go.transform.eulerAngles = Vector3.right * (obj.transform.eulerAngles.x > 180 ? 360 - obj.transform.eulerAngles.x : obj.transform.eulerAngles.x);
        obj.transform.eulerAngles = new Vector3(0, obj.transform.eulerAngles.y, obj.transform.eulerAngles.z);

        Mesh m = CreateMesh(mr.bounds);

        this.go[index] = obj;
        this.pos[index] = obj.transform.position;


        // Free later resets the model to layer 0 and the position saved here.
        obj.layer = 8;
        if (rtGens[index] == null) rtGens[index] = new RenderTextureGenerator(256, 0);
        rt[index] = rtGens[index].GetTargetRenderTexture(camera, obj, this.m);
        if (materials[index] == null) materials[index] = new Material(blur);
        materials[index].mainTexture = rt[index];
        go.AddComponent<MeshFilter>().sharedMesh = m;
        MeshRenderer mrs = go.AddComponent<MeshRenderer>();
        mrs.material = materials[index];

        EffectRenderQueue es = go.GetComponent<EffectRenderQueue>();
        if (!es) es = go.AddComponent<EffectRenderQueue>();
        es.SetLevel(renderQ);

        obj.transform.eulerAngles = save;


        StartCoroutine("Free", go);
    }

    private IEnumerator Free(GameObject obj)
    {
        BlurValue bv = obj.AddComponent<BlurValue>();
        // _Amount ramps over 0.5 s, then _Offset ramps to 0.01 over 1 s while x scale eases to 0.2
        // and colour fades over 1.5 s; 0.34 s after the model is faded, it is restored and the
        // slot cleared.
        bv.SetColor(0.5f);
        yield return new WaitForSeconds(0.5f);
        bv.SetValue(1, 0.01f);
        obj.transform.DOScale(new Vector3(0.2f, 1, 1), FreeTime).SetEase(Ease.InCirc);
        obj.ColorTo(c, FreeTime);
        yield return new WaitForSeconds(FreeTime);
        int index = int.Parse(obj.name);
        go[index].ColorTo(new Color(1, 1, 1, 0), 0);
        yield return new WaitForSeconds(0.34f);
        go[index].layer = 0;
        go[index].transform.position = pos[index];
        go[index] = null;
        Destroy(materials[index]);
        materials[index] = null;
        rtGens[index] = null;
        if (rt[index] != null) rt[index].Release();
        rt[index] = null;
        Destroy(obj.GetComponent<MeshFilter>().sharedMesh);
        Destroy(obj);
    }

    /// <summary>
    /// Builds a quad in the XY plane centred on the origin and as wide and tall as the bounds, so
    /// extents (1, 2) give a 2 by 4 quad, with UVs spanning the whole texture.
    /// </summary>
    private Mesh CreateMesh(Bounds bounds)
    {
        Mesh m = new Mesh();

        Vector3[] vertices = new Vector3[4];
        vertices[0] = new Vector3(-bounds.extents.x, -bounds.extents.y, 0);
        vertices[1] = new Vector3(-bounds.extents.x, bounds.extents.y, 0);
        vertices[2] = new Vector3(bounds.extents.x, -bounds.extents.y, 0);
        vertices[3] = new Vector3(bounds.extents.x, bounds.extents.y, 0);
        //显示面
        int[] triangle = new int[6] { 0, 1, 2, 1, 3, 2 };

        Vector2[] uv = new Vector2[4];
        uv[0] = new Vector2(0, 0);
        uv[1] = new Vector2(0, 1);
        uv[2] = new Vector2(1, 0);
        uv[3] = new Vector2(1, 1);

        m.vertices = vertices;
        m.uv = uv;
        m.triangles = triangle;
        return m;
    }
}

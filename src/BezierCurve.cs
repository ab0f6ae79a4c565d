/*
 * Draws an aiming arc as a quadratic Bézier curve from a point given in UI camera space to the
 * mouse or to a world target, all on a plane at depth Depth in front of the main camera. Show
 * creates the body and shadow objects on first use, updates the end point, then refills both
 * Line2DRenderers with the same sampled points. The start point is computed once per aim and kept
 * until Free resets it and hides both objects.
 */
using UnityEngine;

public class BezierCurve : MonoBehaviour
{
    public Camera uiCamera;

    public float curvePeakWeight = 0.7f;
    public float curvePeakHeight = 35.0f;
    private float curveStartX = 20.0f;
    private float curvePeakXOffset = 4.0f;
    private Vector3 startPos = Vector3.zero;
    private Vector3 peakPos = Vector3.zero;

    private GameObject arrow;
    private GameObject shadow;


    public Material material;
    public Material material2;
    private Vector3 beforeMousePos;

    private Line2DRenderer BodyLineRenderer;//箭体渲染器
    private Line2DRenderer shadowLineRenderer;//箭影子渲染器

    int Segments = 50;//插值点个数

    float Depth = 10f;//箭体 距离摄像机的距离

    float startWidth = 0.7f;
    float endWidth = 0.7f;

    private Vector3[] verts;
    private Line2DPoint point;
    private Line2DRenderer render;

    void Awake()
    {
        verts = new Vector3[Segments];
    }

    /// <summary>
    /// Casts a main-camera ray through the screen point onto the plane z = const; Raycast's return
    /// value is ignored, and the distance it reports is used either way.
    /// </summary>
    public Vector3 GetWorldPositionOnPlane(Vector3 screenPosition, float z)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPosition);
        Plane xy = new Plane(Vector3.forward, new Vector3(0, 0, z));
        float distance;
        xy.Raycast(ray, out distance);
        return ray.GetPoint(distance);
    }

    /// <summary>
    /// Control point at curvePeakWeight along start→end, raised by curvePeakHeight and shifted
    /// right by curvePeakXOffset: start (0,0,10) and end (10,0,10) give (11,35,10).
    /// </summary>
    private Vector3 GetInterPeakPoint(Vector3 startPos, Vector3 endPos)
    {
        return (endPos - startPos) * curvePeakWeight + startPos + Vector3.up * curvePeakHeight + Vector3.right * curvePeakXOffset;
    }

    /// <summary>
    /// 显示轨迹
    /// </summary>
    /// <param name="mPos"></param>
    /// <param name="startPosition"></param>
    public void Show(Vector3 mPos, Vector3 startPosition)
    {
        // Pushes the UI point curveStartX units along z before projecting it.
        startPosition += Vector3.forward * curveStartX;

        Vector3 tempEndPos;
        if (mPos == Vector3.zero)
        {
            tempEndPos = GetWorldPositionOnPlane(Input.mousePosition, Depth);
        }
        else
        {
            tempEndPos = Camera.main.WorldToScreenPoint(mPos);
            tempEndPos = GetWorldPositionOnPlane(tempEndPos, Depth);
        }

        // Zero means no aim is active, so the start is projected once (UI camera → viewport → main
        // camera screen → plane) and the end is seeded.
        if (startPos == Vector3.zero)
        {
            startPos = GetWorldPositionOnPlane(Camera.main.ViewportToScreenPoint(uiCamera.WorldToViewportPoint(startPosition)), Depth);
            beforeMousePos = tempEndPos;
        }

        peakPos = GetInterPeakPoint(startPos, tempEndPos);

        if (!arrow)
        {
            arrow= new GameObject("Arrow");
            MeshFilter meshFilter = arrow.AddComponent<MeshFilter>();
            MeshRenderer meshRenderer = arrow.AddComponent<MeshRenderer>();
            meshRenderer.material = material;
            BodyLineRenderer = arrow.AddComponent<Line2DRenderer>();
            EffectRenderQueue render = arrow.AddComponent<EffectRenderQueue>();
            // The body uses level 5000 and the shadow level 4999.
            render.SetLevel(5000);


            shadow= new GameObject("Shadow");
            MeshFilter meshFilter2 = shadow.AddComponent<MeshFilter>();
            MeshRenderer meshRenderer2 = shadow.AddComponent<MeshRenderer>();
            meshRenderer2.material = material2;
            shadowLineRenderer = shadow.AddComponent<Line2DRenderer>();

            EffectRenderQueue render2 = shadow.AddComponent<EffectRenderQueue>();
            render2.SetLevel(4999);

            BodyLineRenderer.points.Clear();
            shadowLineRenderer.points.Clear();
        }

        // The drawn end moves only while the end lies above the start; below it, the arc stays at
        // the last accepted end, although peakPos still follows tempEndPos.
        if (tempEndPos.y > startPos.y && (tempEndPos != beforeMousePos || !arrow.activeSelf))
        {
            beforeMousePos = tempEndPos;

            arrow.SetActive(true);
            shadow.SetActive(true);
        }

        
        SetArgs(false);
        SetArgs(true);
    }

    void SetArgs(bool shadow = false)
    {
        Vector3 mouseToCamPos_V = beforeMousePos - startPos;

        if (shadow)
        {
            render = this.shadowLineRenderer;
        }
        else
        {
            render = BodyLineRenderer;
        }
        // Samples at t = i/Segments, so with 50 segments the last point is at t = 0.98, just short
        // of the end.
        for (int i = 0; i < Segments; i++)
        {
           this.verts[i] =  MovePointPos((float)i / Segments, startPos, beforeMousePos, peakPos);
        }
        for (int i = 0; i < Segments; i++)
        {
            // Existing points are reused and missing ones appended; the list never shrinks here.
            if (render.points.Count > i)
            {
                render.points[i].width = Mathf.Lerp(startWidth, endWidth, (float)i / Segments);

                render.points[i].pos = this.verts[i];

            }
            else
            {
                point = new Line2DPoint();
                point.width = Mathf.Lerp(startWidth, endWidth, (float)i / Segments);
                point.color = Color.white;
                point.pos = this.verts[i];
                render.points.Add(point);

            }
        }

        render.BeginU = 0.6f;
        render.EndU = 0.61f;

        render.BeginIndex = 10;
        render.EndIndex = 20;

        render.StartRotateIndex = 10;
    }


    

    /// <summary>
    /// 取消
    /// </summary>
    public void Free()
    {
        // Clearing startPos makes the next Show project a new start; the objects are hidden, not
        // destroyed.
        startPos = Vector3.zero;

        if (arrow)
        {
            arrow.SetActive(false);
        }

        if (shadow)
        {
            shadow.SetActive(false);
        }

    }

    /// <summary>
    /// Expanded form of (1-t)²·v0 + 2t(1-t)·a0 + t²·v1: t = 0 gives v0, t = 1 gives v1, and t = 0.5
    /// gives 0.25·v0 + 0.5·a0 + 0.25·v1.
    /// </summary>
    private Vector3 MovePointPos(float t, Vector3 v0, Vector3 v1, Vector3 a0)
    {
        Vector3 a=new Vector3();

        a.x = t* t * (v1.x - 2 * a0.x + v0.x) + v0.x + 2 * t * (a0.x - v0.x);
        a.y = t* t * (v1.y - 2 * a0.y + v0.y) + v0.y + 2 * t * (a0.y - v0.y);
        a.z = t* t * (v1.z - 2 * a0.z + v0.z) + v0.z + 2 * t * (a0.z - v0.z);

        return a;
    }
}

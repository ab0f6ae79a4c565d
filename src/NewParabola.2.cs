/*
 * Draws an arrow curve and a lowered shadow copy from a start point toward the pointer, using two
 * Line2DRenderer objects that are created on the first Show. Show projects both points onto the
 * world plane z = `Depth` through `Camera.main`; the start point comes from `uiCamera`'s viewport.
 * The start point stays fixed until Free resets it. The end point is adopted only when it lies
 * above the start and has moved. SetArgs then refills each renderer with `Segments` points along a
 * square-root curve.
 */
using UnityEngine;

public class NewParabola : MonoBehaviour
{
    public Camera uiCamera;
    GameObject arrow;
    GameObject shadow;
    public Material material;
    public Material material2;
    Vector3 beforeMousePos;
    float DeltaZ;
    float xFactor;
    float yFactor;
    Line2DRenderer BodyLineRenderer;
    Line2DRenderer shadowLineRenderer;
    Vector3 startPos = Vector3.zero;
    int Segments = 50;
    float Depth = 10;
    float startWidth = 0.7f;
    float endWidth = 0.7f;
    /// <summary>
    /// The last points, with index above `Segments` − `TwistedCount` (31 to 49 by default), get the
    /// extra z and x/y adjustment.
    /// </summary>
    int TwistedCount = 20;

    /// <summary>
    /// The Raycast result is ignored; a ray parallel to the plane gives distance 0, which returns
    /// the ray's origin.
    /// </summary>
    public Vector3 GetWorldPositionOnPlane(Vector3 screenPosition, float z)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPosition);
        Plane xy = new Plane(Vector3.forward, new Vector3(0, 0, z));
        float distance;
        xy.Raycast(ray, out distance);
        return ray.GetPoint(distance);
    }

    public void Show(Vector3 mPos, Vector3 startPosition)
    {
        Vector3 tempEndPosition;

        // A zero `mPos` means "use the mouse"; otherwise the world point is projected to the
        // screen and back onto the plane.
        if (mPos == Vector3.zero)
        {
            tempEndPosition = GetWorldPositionOnPlane(Input.mousePosition, Depth);
        }
        else
        {
            tempEndPosition = Camera.main.WorldToScreenPoint(mPos);
            tempEndPosition = GetWorldPositionOnPlane(tempEndPosition, Depth);
        }
        // Zero serves as the "not yet set" marker, so a start lying exactly at the world origin is
        // recomputed on every call.
        if (startPos == Vector3.zero)
        {
            // The start is taken from `uiCamera` world space to viewport, then to `Camera.main`
            // screen space, then onto the plane.
            startPos = GetWorldPositionOnPlane(Camera.main.ViewportToScreenPoint(uiCamera.WorldToViewportPoint(startPosition)), Depth);
            beforeMousePos = tempEndPosition;
        }

        if (!arrow)
        {
            arrow = new GameObject("Arrow");
            arrow.AddComponent<MeshFilter>();
            arrow.AddComponent<MeshRenderer>().material = material;
            BodyLineRenderer = arrow.AddComponent<Line2DRenderer>();
            arrow.AddComponent<EffectRenderQueue>().SetLevel(5000);
            shadow = new GameObject("Shadow");
            shadow.AddComponent<MeshFilter>();
            shadow.AddComponent<MeshRenderer>().material = material2;
            shadowLineRenderer = shadow.AddComponent<Line2DRenderer>();
            shadow.AddComponent<EffectRenderQueue>().SetLevel(4999);
        }
        // A pointer at or below the start keeps the previous end, so the curve never bends
        // downward.
        if (tempEndPosition.y > startPos.y && tempEndPosition != beforeMousePos)
        {
            beforeMousePos = tempEndPosition;
            arrow.SetActive(true);
            shadow.SetActive(true);
        }

        SetArgs();
        SetArgs(true);
    }

    void SetArgs(bool shadow = false)
    {
        Line2DRenderer r;
        Vector3 TargetPosOfSelf = beforeMousePos - startPos;
        float angle ;
        // `up` is the angle from straight up, which stays below 90° because the end lies above the
        // start. Example: 45° gives a shadow drop of 0.075 and a rotation of 30.
        float up = Vector3.Angle(TargetPosOfSelf, Vector3.up);
        angle = up / 90f * 0.15f;
        float shadowOffset = -Mathf.Abs(angle);
        up = up / 90f * 60f;
        
        if (shadow)
        {
            r = shadowLineRenderer;
        }
        else
        {
            r = BodyLineRenderer;
            angle = 0;
            shadowOffset = 0;
        }
        r.points.Clear();
        // An end to the right of the start makes the rotation negative.
        if (beforeMousePos.x - startPos.x > 0)
        {
            up = -up;
        }
        else if (beforeMousePos.x - startPos.x < 0)
        {
            angle = -angle;
        }
        float deltaX = beforeMousePos.x - startPos.x;
        float xStep = deltaX / Segments;
        float yStep = (beforeMousePos.y - startPos.y) / Segments;
        // A purely vertical drag leaves the points cleared, so nothing is drawn.
        if (deltaX == 0) return;
        // The point's y offset is √(k·x). At the full x distance this equals |dy|. Example: start
        // (0,0) and end (2,4) give k=8; at x=1, y=√8≈2.83. The loop stops one step short of the
        // end.
        float _k = (beforeMousePos.y - startPos.y) * (beforeMousePos.y - startPos.y) / deltaX;
        Vector3[] arrayOffset = new Vector3[Segments];

        for (int i = 0; i < Segments; i++)
        {
            float startX = startPos.x + xStep * i;
            float startY = _k * xStep * i;
            startY = startPos.y + Mathf.Sign(startY) * Mathf.Sqrt(Mathf.Abs(startY)) + shadowOffset;
            float startZ = Depth;

            if (i > Segments - TwistedCount)
            {
                startZ = Depth + DeltaZ * i;
                startY -= (i - (Segments - TwistedCount)) * yFactor;
                startX -= (i - (Segments - TwistedCount)) * xFactor;
            }
            arrayOffset[i] = new Vector3(startX, startY, startZ);
        }
        for (int i = 0; i < Segments; i++)
        {
            Line2DPoint point = new Line2DPoint();
            // The start and end widths are equal, so the width is constant at 0.7.
            point.width = Mathf.Lerp(startWidth, endWidth, (float)i / Segments);
            point.color = Color.white;
            point.pos = arrayOffset[i];
            r.points.Add(point);
        }
        r.BeginU = 0.6f;
        r.EndU = 0.61f;
        r.BeginIndex = 10;
        r.EndIndex = 30;
        r.StartRotateIndex = 10;
        r.TotalAngle = up;
    }

    public void Free()
    {
        // Clearing the start makes the next Show capture a fresh start point.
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
}

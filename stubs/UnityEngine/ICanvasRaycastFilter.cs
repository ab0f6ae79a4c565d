// Stand-in for Unity's UnityEngine.ICanvasRaycastFilter: lets a component reject raycast points.
namespace UnityEngine
{
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }
}

// Stand-in for UnityEngine.Camera (Unity engine): copying another camera's settings and pose.
namespace UnityEngine
{
    public partial class Camera
    {
        /// <summary>
        /// Unity also copies the other camera's layer; this stub does not.
        /// </summary>
        public void CopyFrom(Camera other)
        {
            fieldOfView = other.fieldOfView; orthographic = other.orthographic; orthographicSize = other.orthographicSize;
            nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane; depth = other.depth;
            cullingMask = other.cullingMask; clearFlags = other.clearFlags; backgroundColor = other.backgroundColor;
            rect = other.rect; targetTexture = other.targetTexture;
            transform.position = other.transform.position;
            transform.rotation = other.transform.rotation;
        }
    }
}

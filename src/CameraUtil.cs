/*
 * Frames a mesh's bounds with a perspective camera: the camera keeps its distance to the bounds
 * centre but moves straight back along -z, aspect matches the bounds, and the vertical field of
 * view just fits the bounds height.
 */
using UnityEngine;

public class CameraUtil
{
    public static void AdjustCamera(Camera camera, GameObject go) {
        var bounds = go.transform.GetComponent<MeshRenderer>().bounds;
        var distance = Vector3.Distance(camera.transform.position, bounds.center);
        var aspect = bounds.size.x / bounds.size.y;
        go.transform.eulerAngles = new Vector3(0.0f, go.transform.eulerAngles.y, go.transform.eulerAngles.z);
        camera.aspect = aspect;
        camera.transform.position = new Vector3(bounds.center.x, bounds.center.y, go.transform.position.z - distance);
        camera.transform.rotation = Quaternion.identity;
        // E.g. height 2 at distance 1 gives 2*atan(1) = 90 degrees.
        var fov = 2.0f * Mathf.Atan(bounds.size.y * 0.5f / distance) * Mathf.Rad2Deg;
        camera.fieldOfView = fov;
    }
}

/*
 * Moves the scene horizontally by part of the main camera's x movement, measured from where both
 * stood when enabled.
 */
using UnityEngine;

//场景只移动视距（伪3D移动）
public class SceneFollowCamera : MonoBehaviour
{
    public int Layer;
    public float Speed;
    public Transform CameraTransform;

    public Vector3 cameraStartPos;
    public Vector3 sceneStartPos;

    private void Start()
    {
    }
    public void OnEnable()
    {
        CameraTransform = Camera.main.transform;
        cameraStartPos = CameraTransform.transform.position;
        sceneStartPos = transform.position;

    }
    private void Update()
    {
    }
    //lateUpdate是为了统一动画与camera的跟随同步
    public void LateUpdate()
    {
        var currtentPos = CameraTransform.position - cameraStartPos;
        currtentPos.y = 0;
        currtentPos.z = 0;
        // Only camera x movement counts: with Speed 0.5 a camera move of 4 moves the scene 2, and
        // Speed 1 keeps it still.
        transform.position = sceneStartPos + currtentPos * (1 - Speed);
    }
}

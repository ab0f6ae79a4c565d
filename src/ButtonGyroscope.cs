/*
 * Slides a UI element sideways around its starting position as the device tilts, using the gravity
 * vector's x component times weight, with the sign chosen by isReverse; y stays at its start
 * value.
 */
using UnityEngine;

public class ButtonGyroscope : MonoBehaviour
{
    public float weight = 70;
    public bool isReverse = false;
    private bool gyinfo = true;
    private RectTransform rectTransform;
    private float obj_pos_x;
    private float obj_pos_y;
    float dispmNum = 1f;
    void Start()
    {
        gyinfo = SystemInfo.supportsGyroscope;
        rectTransform = transform.GetComponent<RectTransform>();
        if (rectTransform)
        {
            // The start position is read once here and Update offsets from it, so later moves of
            // the element are overwritten.
            obj_pos_x = rectTransform.localPosition.x;
            obj_pos_y = rectTransform.localPosition.y;
        }
        Input.gyro.enabled = true;  //启用陀螺仪感应器
        Input.gyro.updateInterval = 0.033f;  //更新陀螺仪频率30HZ

        // isReverse true moves with the tilt (+1), false against it (-1); e.g. gravity x 0.2 with
        // weight 70, not reversed, puts the element 14 left of its start.
        dispmNum = isReverse ? 1f : -1f;
    }
    void Update()
    {
        if (gyinfo && rectTransform)
            rectTransform.localPosition = new Vector3(Vector3.Dot(Input.gyro.gravity, Vector3.right) * dispmNum * weight + obj_pos_x, obj_pos_y, 0);
    }
}

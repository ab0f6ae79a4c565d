/*
 * Each frame, moves this object to the device gravity vector's x and y components times weight,
 * but only if the device reports a gyroscope.
 */
using UnityEngine;

public class BackgroundGyroscope : MonoBehaviour
{
    public float weight = 70;
    private bool gyinfo = true;
    void Start()
    {
        gyinfo = SystemInfo.supportsGyroscope;
        Input.gyro.enabled = true;  //启用陀螺仪感应器
        Input.gyro.updateInterval = 0.033f;  //更新陀螺仪频率30HZ
    }
    void Update()
    {
        // The position is overwritten rather than offset, so any earlier local position is lost
        // and z is forced to 0.
        if (gyinfo)
            transform.localPosition = new Vector3(Vector3.Dot(Input.gyro.gravity, Vector3.right), Vector3.Dot(Input.gyro.gravity, Vector3.up), 0) * weight;
    }
}

/*
 * Each press of the A key starts one shake through `CameraShaker.Instance`, passing `magnitude`,
 * `roughness`, 0 and `keepTime`. It then sets the returned instance's position and rotation
 * influence per axis from `pos` and `rot`.
 */
using UnityEngine;

public class MyShake : MonoBehaviour 
{
    public Vector3 pos;
    public Vector3 rot;
    public float  magnitude = 1f;
    public float roughness = 1f;
    public float keepTime = 1f;

    void Start()
    {   
    }

    void Update()
    {
		if (Input.GetKeyDown(KeyCode.A)) 
		{
			CameraShakeInstance c = CameraShaker.Instance.ShakeOnce(magnitude, roughness, 0f, keepTime);
			c.PositionInfluence = pos;
			c.RotationInfluence = rot;
		}
    }
}

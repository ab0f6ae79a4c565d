/*
 * Copies the target's rotation onto this object at start and in every LateUpdate, after all
 * Updates have run; does nothing while `target` is null.
 */
using UnityEngine;

public class LookAtTarget : MonoBehaviour 
{
	public Transform target=null;
    public bool enemy = false;

	void Start () 
	{
        //技能特效需要始终朝向技能释放方向
		SetEulerAngle();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

    public void LateUpdate()
    {
        SetEulerAngle();
    }

    public void SetEulerAngle()
    {
        if (target != null)
        {
            transform.rotation = target.rotation;
        }
    }

}

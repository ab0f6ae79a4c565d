/*
 * Keeps this object at the position offset it had from `ts` when Start ran, re-applied every
 * frame.
 */
using UnityEngine;

public class FollowPosition : MonoBehaviour {

    public Transform ts;
    Vector3 offset;

	void Start ()
    {
        offset = ts.position - transform.position;
	}

    void Update()
    {
        transform.position = ts.position - offset;
    }
}

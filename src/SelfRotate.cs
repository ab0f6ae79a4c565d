/*
 * Spins the object each frame by xRotate, yRotate and zRotate degrees per second of scaled game
 * time around its own axes.
 */
using UnityEngine;

public class SelfRotate :MonoBehaviour {

    public float xRotate;
    public float yRotate;
    public float zRotate;
    

    private void Update()
    {
        transform.Rotate(xRotate*Time.deltaTime,yRotate*Time.deltaTime,zRotate*Time.deltaTime);
    }
}

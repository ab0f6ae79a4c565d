/*
 * Lets the player drag, pinch-scale and tilt-rotate a transform. The accelerometer picks one of
 * four right angles and DoRotate tweens the z rotation there, announcing it through rotateCallback
 * and resetting scale and position when done. One touch moves the transform within bounds that
 * grow with scale; two touches scale by the change in finger distance.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class TouchScale : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance and clear() removes it for all of them.
    /// </summary>
    public static Action<float> rotateCallback;
    private Tweener rotateTweener;
    private float rotateTarget;
    private float screenWidth;
    private float screenHeight;

    Touch oldTouch1;
    Touch oldTouch2;

    float maxScale = 4f;   //放大倍数
    float minScale = 0.5f;   //缩小倍数
    /// <summary>
    /// Last accepted scale, read by the drag bounds; DoRotate's completion sets it back to 1.
    /// </summary>
    float scales = 1;


    void Start()
    {
        screenWidth = Screen.width;
        screenHeight = Screen.height;


    }
    void Update()
    {

        float x = Input.acceleration.x;
        float y = Input.acceleration.y;
        // Example: acceleration x 0.8 with y 0.1 rotates to 90; readings between the thresholds
        // leave the rotation alone.
        if (x > 0.5 && Mathf.Abs(y) < 0.2)
        {
            DoRotate(90);
        }
        if (Mathf.Abs(x) < 0.2 && y < -0.5)
        {
            DoRotate(0);
        }
        if (x < -0.5 && Mathf.Abs(y) < 0.2)
        {
            DoRotate(270);
        }
        if (Mathf.Abs(x) < 0.2 && y > 0.5)
        {
            DoRotate(180);
        }
        //单点控制拖动
        if (Input.touchCount == 1)
        {
            // Example on a 1080-wide screen: at scale 0.8 x is limited to ±864, at scale 2 to
            // ±1080.
            float mapx = screenWidth * (scales < 1 ? scales : scales * 0.5f);
            float mapy = screenHeight * (scales < 1 ? scales : scales * 0.5f);
            Touch touch = Input.GetTouch(0);
            Vector2 deltapos = touch.deltaPosition;
            // Movement applies only when the z angle is exactly one of the four right angles, as
            // DoRotate's completion sets it.
            if (transform.eulerAngles.z == 0)
            {
                transform.localPosition += new Vector3(deltapos.x, deltapos.y, 0);
            }
            else if (transform.eulerAngles.z == 180)
            {
                transform.localPosition += new Vector3(deltapos.x, deltapos.y, 0);
            }
            else if (transform.eulerAngles.z == 270)
            {
                transform.localPosition += new Vector3(deltapos.x, deltapos.y, 0);
            }
            else if (transform.eulerAngles.z == 90)
            {
                transform.localPosition += new Vector3(deltapos.x, deltapos.y, 0);
            }
            var targetLocalPosi = transform.localPosition;
            if (targetLocalPosi.x > mapx)
            {
                targetLocalPosi.x = mapx;
            }
            else if (targetLocalPosi.x < -mapx)
            {
                targetLocalPosi.x = -mapx;
            }
            if (targetLocalPosi.y > mapy)
            {
                targetLocalPosi.y = mapy;
            }
            else if (targetLocalPosi.y < -mapy)
            {
                targetLocalPosi.y = -mapy;
            }
            transform.localPosition = targetLocalPosi;
        }
        // 多点控制缩放  
        else if (Input.touchCount > 1)
        {

            Touch newTouch1 = Input.GetTouch(0);
            Touch newTouch2 = Input.GetTouch(1);

            // Resetting the old touches when the second finger lands makes the first pinch frame's
            // distance change zero.
            if (newTouch2.phase == TouchPhase.Began)
            {
                oldTouch1 = newTouch1;
                oldTouch2 = newTouch2;
            }

            //计算老的两点距离和新的两点间距离，变大要放大模型，变小要缩放模型 
            float oldDistance = Vector2.Distance(oldTouch1.position, oldTouch2.position);
            float newDistance = Vector2.Distance(newTouch1.position, newTouch2.position);

            float offset = newDistance - oldDistance;       //相差距离

            // Example: fingers 70 pixels further apart add 0.2 to every axis.
            float scaleFactor = offset / 350f;
            //计算出当前对象的scale值
            Vector3 localScale = transform.localScale;
            Vector3 scale = new Vector3(localScale.x + scaleFactor, localScale.y + scaleFactor, localScale.z + scaleFactor);

            //在一定范围内可以缩放
            if (scale.x >= minScale && scale.x < maxScale)
            {
                scales = scale.x;
                transform.localScale = scale;
            }
            oldTouch1 = newTouch1;
            oldTouch2 = newTouch2;


        }
    }


    public void DoRotate(float angle)
    {
        // Angles at or below 10 gain 360 so a rotation near 0 falls in the 350 to 370 window used
        // for a target of 0; 5 becomes 365 and counts as already there.
        var current = Mathf.Round(transform.eulerAngles.z);
        if (current <= 10)
        {
            current += 360f;
        }
        var angle1 = angle - 10;
        var angle2 = angle + 10;
        if (angle == 0)
        {
            angle1 = 350;
            angle2 = 370;
        }
        if (current >= angle1 && current <= angle2)
        {
            return;
        }
        // A running tween to the same angle is left alone; one to another angle is killed and
        // replaced.
        if (rotateTweener != null && rotateTweener.IsActive())
        {
            if (rotateTarget == angle)
                return;
            rotateTweener.Kill();
        }
        rotateTarget = angle;
        var doTweener = transform.DOLocalRotate(new Vector3(0, 0, angle), 0.3f).SetDelay(0.4f);
        rotateTweener = doTweener;
        doTweener.OnComplete(() =>
        {
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
            transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f);
            transform.localPosition = Vector3.zero;
            scales = 1f;
        });
        // The callback runs when the rotation is requested, before the 0.4 second delay and the
        // tween.
        if (rotateCallback != null)
            rotateCallback(angle);
    }

    public void clear()
    {
        rotateCallback = null;
    }
}

/*
 * Shakes one transform at a time, advanced from LateUpdate by the frame time. SetShake stores the
 * parameters and prepares the motion. In random mode it precomputes waypoints, and GetRandomPos
 * interpolates across them over the duration, writing the target's local position directly.
 * Otherwise the target is wrapped in a "shakeNode" object, and GetOffset moves that wrapper along
 * one direction with a curve chosen by ShakeType. When the countdown reaches zero, the position
 * returns to zero; in wrapper mode the target is also moved back to the wrapper's parent and the
 * wrapper is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ShakeManager : MonoNewSingleton<ShakeManager>
{
    /// <summary>
    /// Selects the curve in GetOffset; none gives a zero offset, so the wrapper stays at its
    /// origin.
    /// </summary>
    public enum ShakeType
    {
        none = 0,
        timeSlow = 1,
        fix = 2,
        amplitudeSlow = 3,
    }
    private float amplitude;
    private int shakeCount;
    private float shakeTime;
    /// <summary>
    /// Counts down from shakeTime; the shake ends on the frame it reaches zero.
    /// </summary>
    private float currentTime;

    private Transform shakeTS;
    private Vector3 shakeDir;

    private bool onShake = false;
    /// <summary>
    /// While false, SetShake ignores requests; clear sets it false, and only the CanShake setter
    /// turns it back on.
    /// </summary>
    private bool canShake = true;

    /// <summary>
    /// Random-mode waypoints: the target's starting local position, then shakeCount offsets, then
    /// zero.
    /// </summary>
    private List<Vector3> randomList = null;
    private bool isRandom = false;
    private GameObject shakeNode;

    private ShakeType mShakeType;

    public bool isShaking
    {
        get { return onShake; }
    }

    public bool CanShake
    {
        set { canShake = value; }
    }

    public void Update()
    {
    }
    public void LateUpdate()
    {
        Shake(Time.deltaTime);
    }

    public void clear()
    {
        CanShake = false;
        onShake = false;
        shakeTS = null;
    }

    public void Shake(float time)
    {
        if (onShake)
        {
            currentTime -= time;
            if (currentTime <= 0)
            {
                currentTime = 0;
                onShake = false;

                if (!isRandom)
                {
                    shakeNode.transform.localPosition = Vector3.zero;
                    // With worldPositionStays false, the target keeps its local position as it
                    // moves back under the original parent.
                    shakeTS.SetParent(shakeNode.transform.parent, false);
                    DestroyImmediate(shakeNode);
                    shakeNode = null;
                }
                else
                {
                    shakeTS.localPosition = Vector3.zero;
                }
                return;
            }

            if (isRandom)
            {
                shakeTS.localPosition = GetRandomPos();
            }
            else
            {
                shakeNode.transform.localPosition = shakeDir * GetOffset();
            }
        }
    }


    public void SetShake(Transform ts, float angle, float amplitude, int shakeCount, float shakeTime, Vector3 dir, int type ,bool isRandom = false)
    {
        if (canShake)
        {
            onShake = true;
            this.isRandom = isRandom;
            this.amplitude = amplitude;
            this.shakeTime = shakeTime;
            this.currentTime = shakeTime;
            this.shakeCount = shakeCount;
            if (shakeTS != ts)
            {
                shakeTS = ts;
            }
            mShakeType = (ShakeType)type;

            if (isRandom)
            {
                if (randomList == null)
                    randomList = new List<Vector3>();
                randomList.Clear();
                randomList.Add(ts.localPosition);
                for (int i = 0; i < shakeCount; i++)
                {
                    // Even steps push along dir and odd steps push against it.
                    int s = 1;
                    if (i % 2 != 0)
                        s = -1;
                    //根据伪随机随机化偏移
                    UnityEngine.Random.seed += i*100/3;
                    // Changes the global seed by i*100/3 in integer math, e.g. 33 for i = 1. Picks
                    // an angle between -angle and angle degrees, then converts it to radians.
                    float a = UnityEngine.Random.Range(angle, -(angle));
                    a *= Mathf.PI / 180.0f;
                    //暂定，1，0.75，0.5，0.25,0
                    float am = amplitude * (shakeCount - i) / shakeCount;
                    Vector3 dirNeighbor = Vector3.Normalize(dir) * s;
                    // Rotates the direction's x and y by a, keeps z, and scales the result by am.
                    dirNeighbor = new Vector3(Mathf.Cos(a) * dirNeighbor.x + Mathf.Sin(a) * dirNeighbor.y, Mathf.Cos(a) * dirNeighbor.y - Mathf.Sin(a) * dirNeighbor.x, (dirNeighbor).z) * am;
                    randomList.Add(dirNeighbor);
                }
                //若shake偶数次，需要添加原点
                randomList.Add(Vector3.zero);

            }

            else
            {
                shakeDir = Vector3.Normalize(dir);
                //偏移部分随机化
                angle = UnityEngine.Random.Range(angle, -(angle));
                angle *= Mathf.PI / 180.0f;
                shakeDir = new Vector3(Mathf.Cos(angle) * shakeDir.x + Mathf.Sin(angle) * shakeDir.y, Mathf.Cos(angle) * shakeDir.y - Mathf.Sin(angle) * shakeDir.x, shakeDir.z);
                // The wrapper takes the target's place under its parent. Offsets go to the
                // wrapper, so the target's own local position is kept. A shake that is still
                // running reuses the wrapper, moved onto a new target, and resets it.
                if (shakeNode == null)
                {
                    shakeNode = new GameObject("shakeNode");
                    shakeNode.transform.SetParent(shakeTS.parent, false);
                    shakeNode.transform.localPosition = Vector3.zero;
                    shakeTS.SetParent(shakeNode.transform, false);
                }
                else if (shakeTS.parent != shakeNode.transform)
                {
                    // Children of the reused wrapper go back to its parent before the wrapper
                    // moves to the new target's parent.
                    while (shakeNode.transform.childCount > 0)
                        shakeNode.transform.GetChild(0).SetParent(shakeNode.transform.parent, false);
                    shakeNode.transform.SetParent(shakeTS.parent, false);
                    shakeNode.transform.localPosition = Vector3.zero;
                    shakeTS.SetParent(shakeNode.transform, false);
                }
                else
                {
                    shakeNode.transform.localPosition = Vector3.zero;
                }
                
            }
            
        }
    }



    private float GetOffset()
    {
        float angularFrequency = 0;
        float t = 0;

        switch (mShakeType)
        {
            case ShakeType.timeSlow:
                // Each curve equals -amplitude·sin(phase). timeSlow uses phase
                // π·shakeCount·currentTime²/shakeTime², so the oscillation slows as currentTime
                // falls.
                angularFrequency = shakeCount / shakeTime;
                t = amplitude * Mathf.Cos(Mathf.PI * angularFrequency * currentTime * currentTime / shakeTime + Mathf.PI / 2);
                break;

            case ShakeType.fix:
                // One currentTime cancels, giving phase π·shakeCount·currentTime/shakeTime:
                // shakeCount 4 over shakeTime 1 gives two full cycles. currentTime is above zero
                // here, because Shake returns first when it reaches zero.
                angularFrequency = shakeCount / currentTime;
                t = amplitude * Mathf.Cos(Mathf.PI * angularFrequency * currentTime * currentTime / shakeTime + Mathf.PI / 2);
                break;

            case ShakeType.amplitudeSlow:
                angularFrequency = shakeCount / currentTime;
                // Same phase as fix, scaled by currentTime/shakeTime so the swing fades linearly
                // to zero.
                float tempA = 1.0f - (shakeTime - currentTime) / shakeTime;
                t = amplitude * Mathf.Cos(Mathf.PI * angularFrequency * currentTime * currentTime / shakeTime + Mathf.PI / 2) * tempA;
                break;

            default:
                break;

        }
        return t;
    }

    private Vector3 GetRandomPos()
    {
        // Splits the duration into Count-1 equal segments and lerps across the current one. With
        // shakeCount 3 there are 5 waypoints and 4 segments; with shakeTime 1 and currentTime 0.4,
        // the elapsed 0.6 selects indices 2 and 3 at 0.4.
        float canTime = (shakeTime - currentTime) / shakeTime;
        //算出应该正处于的两个偏移中心点，轮换
        int leftIndex = Mathf.FloorToInt(canTime * (randomList.Count - 1));
        //计算插值参数
        float lerpValue = (shakeTime - currentTime - (shakeTime / (randomList.Count - 1) * leftIndex)) / (shakeTime / (randomList.Count - 1));
        //设定右边节点
        int rightIndex = leftIndex + 1;
        if (rightIndex == randomList.Count)
        { rightIndex = randomList.Count - 1; }
        //插值（从一个偏移点到另一个要在一定的时间内自动完成播放（x+偏移，y+偏移，z没有在该方法中偏移过））
        return Vector3.Lerp(randomList[leftIndex], randomList[rightIndex], lerpValue);
    }
}

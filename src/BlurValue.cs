/*
 * Animates two float properties on this object's renderer material: SetValue starts a ramp of
 * _Offset from 0 to a target, SetColor a ramp of _Amount from 0 to 1, and Update advances each
 * active ramp by frame time until it ends.
 */
using UnityEngine;

public class BlurValue : MonoBehaviour
{

    private float time;
    private float final;
    private bool recycle = false;
    private float deltaTime;
    private Material m;

    private float colorTime;
    private float colorDeltaTime;
    private bool colorRecycle = false;

    // Update is called once per frame
    void Update()
    {
        if (recycle == true)
        {
            deltaTime += Time.deltaTime;
            // Progress is elapsed over duration, and Mathf.Lerp clamps it, so the last frame lands
            // on the target; time 1 and final 0.01 give 0.005 after half a second.
            float p = deltaTime / time;
            m.SetFloat("_Offset", Mathf.Lerp(0, final, p));
            if (p >= 1) recycle = false;
        }

        if (colorRecycle == true)
        {
            colorDeltaTime += Time.deltaTime;
            float p = colorDeltaTime / colorTime;
            m.SetFloat("_Amount", Mathf.Lerp(0, 1, p));
            if (p >= 1) colorRecycle = false;
        }
    }

    public void SetValue(float time, float final)
    {
        this.time = time;
        this.final = final;
        deltaTime = 0;
        GetMaterial();
        recycle = true;
    }
    public void SetColor(float time)
    {
        this.colorTime = time;
        colorDeltaTime = 0;
        GetMaterial();
        colorRecycle = true;
    }

    private void GetMaterial()
    {
        // Unity's bool test on the material is false when it is null or destroyed.
        if (m == false) m = gameObject.GetComponent<MeshRenderer>().material;
    }
}

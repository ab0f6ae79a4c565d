/*
 * Sets the fill amount of the hp and mp images to the given percent, skipping whichever image is
 * not assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class UHeadUIEntry : MonoBehaviour
{
    public Image hp;
    public Image mp;

    void Start()
    {

    }

    void Update()
    {

    }

    public void HpChange(float percent)
    {
        if (hp != null)
        {
            hp.fillAmount = percent;
        }
    }

    public void MpChange(float percent)
    {
        if (mp != null)
        {
            mp.fillAmount = percent;
        }
    }
}

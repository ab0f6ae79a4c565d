/*
 * Animates one indicator in a SelectScrollView by its distance from the view's fractional index
 * fIndex, shrinking, fading and sliding it as fIndex moves away.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class AutoSizeForScrollView : MonoBehaviour {
    public SelectScrollView ssv;
    public int posIndex;
    public int selfIndex;
    public int maxIndex;
    public RectTransform rt;
    public Image image;

    private float offset = -100000000f;
    void Start () {		
	}
	
	// Update is called once per frame
	void Update () {
        // o = selfIndex - fIndex, clamped to a 0–1 distance: fIndex 2.5 and selfIndex 3 give 0.5,
        // a size of 29×14 and alpha 0.5. The starting offset makes the first valid frame always
        // apply.
        float o = (float)this.selfIndex - ssv.fIndex;
        if (ssv.fIndex < 0 || ssv.fIndex > maxIndex||offset==o)
            return;
        offset = o;
        if (offset <= 0)
        {
            o = -Mathf.Max(o,-1);
            rt.anchoredPosition=(44-posIndex*22)*Vector2.right;
            rt.sizeDelta = new Vector2(12, 12) * o + new Vector2(46, 16) * (1 - o);
            image.color = new Color(1, 1, 1, 1 -o);
        }
        else
        {
            o = Mathf.Min(o, 1);
            rt.anchoredPosition =(44 - posIndex * 22)* (1 - o)*Vector2.right + (78 - posIndex * 22)*o*Vector2.right;
            rt.sizeDelta = new Vector2(12, 12) * o + new Vector2(46, 16) * (1 - o);
            image.color = new Color(1, 1, 1, 1 - o);
        }
    }
}

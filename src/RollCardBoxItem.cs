/*
 * One box in the picker: a number label plus optional light and dark line images, switched between
 * two fixed colors. curDark caches the shown state, so SetItemColor does nothing when asked for
 * the state already shown.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class RollCardBoxItem : MonoBehaviour {

    public TextMeshProUGUI text;
    public Image lightline;
    public Image darkline;

    private int index;
    private bool curDark = false;
    public bool isChangeColor = true;
    /// <summary>
    /// Components written as 0 to 255 and divided by 255 into Unity's 0 to 1 range.
    /// </summary>
    private Color darkColor = new Color(159, 146, 130, 255) / 255f;
    private Color lightColor = new Color(196, 182, 164, 255) / 255f;

    private void Awake()
    {
        if (isChangeColor) {
            // The start state is dark only if the prefab text color equals darkColor exactly; any
            // other color counts as light.
            curDark = text.color == darkColor;
            if (lightline != null) {
                lightline.gameObject.SetActive(!curDark);
            }
            if (darkline != null) {
                darkline.gameObject.SetActive(curDark);
            }
            
            text.color = curDark ? darkColor : lightColor;
        }
    }
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SetTextColor(bool isDark)
    {
        if (text == null)
            return;
        text.color = isDark ? darkColor : lightColor;
    }
    public void SetLineImage(bool isDark)
    {
        // The light line shows only when not dark and the dark line only when dark; null lines are
        // skipped.
        if (lightline != null && lightline.gameObject.activeSelf == isDark) {
            lightline.gameObject.SetActive(!isDark);
        }
        if (darkline != null && darkline.gameObject.activeSelf != isDark)
        {
            darkline.gameObject.SetActive(isDark);
        }
    }

    public void SetItemColor(bool isDark) {
        if (curDark == isDark)
            return;
        SetTextColor(isDark);
        SetLineImage(isDark);
        curDark = isDark;
    }

    

    public void SetIndexAndValue(int _index, int _value)
    {
        index = _index;
        text.text = _value.ToString();
    }

    public int GetIndex()
    {
        return index;
    }
}

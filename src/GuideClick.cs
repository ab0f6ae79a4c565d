using System;
using UnityEngine;

public class GuideClick : MonoBehaviour {

    public Action action;

    void Start()
    {
        var ch = GetComponent<ClickLongPressListener>();
        if (ch != null)
        {
            // Added with +=, so it runs alongside any onClick already set.
            ch.onClick += Button_Click;
        }
    }

    public void Button_Click(Vector2 obj)
    {
        if (action != null)
        {
            action();
        }
        // Removes the handler and this component after the first click, so action runs once.
        var ch = GetComponent<ClickLongPressListener>();
        if (ch != null)
        {
            ch.onClick -= Button_Click;
        }
        Destroy(this);
    }
}

/*
 * Registers every child carrying a BoxCollider at start. On a left click it raycasts 500 units
 * from the `UICamera` object's camera and passes the hit object's name to `inputEvent`. After each
 * reported hit, clicks are ignored for `cd` seconds. It can also toggle those children or their
 * colliders, and can measure the pixel width of a string in a Text's font.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class InputReceive : MonoBehaviour {
    List<GameObject> boxColliders;
    Camera camera;
    /// <summary>
    /// Because this starts at 0, clicks are ignored until `Time.time` reaches 8.
    /// </summary>
    float currentTime = 0;
    float cd = 8f;
    public System.Action<string> inputEvent=null;
    // Use this for initialization
    void Start () {
        boxColliders = new List<GameObject>();
        camera = GameObject.Find("UICamera").GetComponent<Camera>();
        foreach (var item in transform.GetComponentsInChildren<BoxCollider>())
        {
            boxColliders.Add(item.gameObject);
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && GetTime() >= currentTime + cd)
        {
            Ray ray = camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 500) && inputEvent != null)
            {
                inputEvent(hit.transform.name);
                // The cooldown restarts only when a hit was actually reported.
                currentTime = GetTime();
            }
        }
    }

    /// <summary>
    /// Toggles whole child GameObjects, whereas SetTigger toggles only their BoxCollider
    /// components.
    /// </summary>
    public void SetCollider(bool active)
    {
        for (int i = 0; i < boxColliders.Count; i++)
        {
            boxColliders[i].SetActive(active);
        }
    }

    public void SetTigger(bool active)
    {
        for (int i = 0; i < boxColliders.Count; i++)
        {
            boxColliders[i].GetComponent<BoxCollider>().enabled = active;
        }
    }

	float GetTime()
    {
        return Time.time;    
    }

    public float GetWidth(Text uiText, string str)
    {
        // Glyphs must be in the font texture before GetCharacterInfo can return their metrics.
        uiText.font.RequestCharactersInTexture(str, uiText.fontSize, uiText.fontStyle);
        CharacterInfo characterInfo;
        float width = 0f;
        for (int i = 0; i < str.Length; i++)
        {
            uiText.font.GetCharacterInfo(str[i] , out characterInfo , uiText.fontSize);
            // Sums each character's advance at the Text's font size and style; kerning is not
            // applied.
            width += characterInfo.advance;
        }
        return width;
    }
}

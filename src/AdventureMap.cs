/*
 * Drives the visuals of one map entry: a sprite loaded by name through ResManager, a text label
 * whose background is resized to fit it, two badge sprites switched by a state code, optional
 * effect and activity objects, and a local position worked out from the sprite's height. Most
 * setters check their reference first, so unassigned fields are skipped; SetColor, GetColor and
 * SetCenterPosition use sr directly.
 */
using UnityEngine;
using TMPro;

public class AdventureMap : MonoBehaviour
{
    public SpriteRenderer sr;
    public TextMeshPro textMesh;
    public SpriteRenderer New;
    public SpriteRenderer Clean;
    public SpriteRenderer NameBg;
    public Transform Effect;
    public Transform Activity;

    public void SetSprite(string name)
    {
        if (sr)
        {
            sr.sprite = ResManager.Instance.LoadSpriteSync(name);
        }

    }
    public void SetEffectActive(bool show)
    {
        if (Effect)
        {
            Effect.gameObject.SetActive(show);
        }
    }
    public void SetActivityActive(bool show)
    {
        if (Activity)
        {
            Activity.gameObject.SetActive(show);
        }
    }

    public void SetColor(Color color)
    {

        sr.color = color;
    }

    public Color GetColor()
    {
 
        return sr.color;
    }

    public void SetText(string str)
    {
        if (textMesh)
        {
            textMesh.text = str;
            if (NameBg)
            {
                // Pads the background 0.62 wide and 0.14 tall beyond the text's preferred size, so
                // it must follow the text assignment; e.g. text measuring 2.0 x 0.5 gives a 2.62 x
                // 0.64 background.
                NameBg.size = new Vector2(textMesh.preferredWidth + 0.62f, textMesh.preferredHeight + 0.14f);
            }
        }
    }

    /// <summary>
    /// State 1 shows only New, 2 shows only Clean, and any other value hides both.
    /// </summary>
    public void SetStateText(int isNew)
    {
        if (isNew == 1)
        {
            if (New)
            {
                New.gameObject.SetActive(true);
            }

            if (Clean)
            {
                Clean.gameObject.SetActive(false);
            }
        }
        else if (isNew == 2)
        {
            if (New)
            {
                New.gameObject.SetActive(false);
            }

            if (Clean)
            {
                Clean.gameObject.SetActive(true);
            }
        }
        else
        {
            if (New)
            {
                New.gameObject.SetActive(false);
            }
            if (Clean)
            {
                Clean.gameObject.SetActive(false);
            }
        }
    }

    public void SetCenterPosition()
    {
        Vector3 spriteSize = sr.bounds.size;
        Vector3 scale = transform.localScale;
        // Sets y to the scaled half-height minus 0.65, with x at 0 and z fixed at -0.15; e.g.
        // bounds height 2 and scale y 1.5 give y = 1 * 1.5 - 0.65 = 0.85.
        Vector3 newPosition = new Vector3(0, (spriteSize.y / 2) * scale.y - 0.65f, -0.15f);
        transform.localPosition = newPosition;
    }
}

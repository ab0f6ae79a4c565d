/*
 * Wraps a SpriteRenderer cached in Awake, so its setters and getter need Awake to have run.
 */
using UnityEngine;

public class TowerEdge : MonoBehaviour
{

    private SpriteRenderer sr;

    void Awake()
    {
        sr = this.gameObject.GetComponent<SpriteRenderer>();
    }

    void Update()
    {

    }

    public void SetSprite(Sprite sprite)
    {
        sr.sprite = sprite;
    }

    public void SetColor(Color color)
    {
        sr.color = color;
    }

    public Color GetColor()
    {
        return sr.color;
    }

    //设置物品中心坐标
    public void SetCenterPosition()
    {
        Vector3 size = sr.bounds.size;
        Vector3 Scale = transform.localScale;
        // Example: bounds height 2 at scale 1 gives y 1 - 0.65 = 0.35, placed at z -0.15.
        Vector3 ps = new Vector3(0, size.y / 2 * Scale.y - 0.65f, -0.15f);
        this.transform.localPosition = ps;
    }
}

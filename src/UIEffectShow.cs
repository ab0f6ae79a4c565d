/*
 * Base for press and visibility effects; the four hooks do nothing until a subclass such as
 * ColorContrast overrides them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class UIEffectShow : MonoBehaviour
{
    public virtual void OnDown()
    {

    }
    public virtual void OnPress()
    {

    }
    public virtual void OnUp()
    {

    }
    public virtual void SetShowState(bool b)
    {

    }
}

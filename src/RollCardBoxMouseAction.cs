using UnityEngine.EventSystems;
using UnityEngine.UI;
public class RollCardBoxMouseAction : UIEffectShow
{

    public delegate void Del();
    public Del handler;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs the base release handling first, then the wheel's handler if one is set.
    /// </summary>
    public override void OnUp()
    {
        base.OnUp();
        if (handler != null)
        {
            handler.Invoke();
        }

    }

}

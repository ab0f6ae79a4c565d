using UnityEngine;

/// <summary>
/// Base of the SDK's behaviours that their owner drives by hand: OnAwake and Init once, then
/// OnUpdate(deltaTime) and OnFixedUpdate each step, instead of Unity's messages.
/// </summary>
public class DragonBehaviour : MonoBehaviour
{
    public virtual void OnAwake()
    {
    }

    public virtual void Init()
    {
    }

    public virtual void OnUpdate(float deltaTime)
    {
    }

    public virtual void OnFixedUpdate()
    {
    }
}

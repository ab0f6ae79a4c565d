using UnityEngine;

/// <summary>
/// Base of the component singletons. Instance finds the live instance in the scene (a subclass too, so
/// MonoSingleton&lt;ResLoader&gt; finds a ResManager) or creates one on a new GameObject, and calls Init once.
/// Subclasses declare their own Awake; Update and FixedUpdate are overridden by GameMain and GameMain_CSharp.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                _instance.Init();
            }
            return _instance;
        }
    }

    public virtual void Init()
    {
    }

    public virtual void OnUpdate(float delta)
    {
    }

    protected virtual void Update()
    {
    }

    protected virtual void FixedUpdate()
    {
    }
}

using UnityEngine;

/// <summary>
/// Base of the component singletons that live on a GameObject of their own, created on the first read of
/// Instance and kept across scene loads (CoroutineManager hosts the Lua coroutines for the whole run).
/// </summary>
public class MonoNewSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<T>();
            }
            return _instance;
        }
    }
}

/// <summary>
/// Base of the plain (non-component) singletons such as LuaMgr: the first read of Instance creates it.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }
}

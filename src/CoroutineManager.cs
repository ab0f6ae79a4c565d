/// <summary>
/// Hosts coroutines for code that has no MonoBehaviour of its own (file copies, Lua coroutines).
/// </summary>
public class CoroutineManager : MonoNewSingleton<CoroutineManager>
{
}

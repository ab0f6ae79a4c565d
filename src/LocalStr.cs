/// <summary>
/// Static string lookup by LocalStrEnum: Init does nothing, and GetStr returns null for every
/// value.
/// </summary>
public class LocalStr
{
    public static void Init()
    {
        
    }

    public static string GetStr(LocalStrEnum str)
    {
        return null;
    }
}

using UnityEngine;

/// <summary>
/// The channel SDK's C# side. A build with no channel SDK (desktop, editor) reports channel 0.
/// </summary>
public class SDKManager : MonoSingleton<SDKManager>
{
    /// <summary>
    /// The numeric channel id, as a string (it becomes PublishCode3 and part of the version URL).
    /// </summary>
    public string getChannelLoginNumber()
    {
        return "0";
    }
}

using UnityEngine;

/// <summary>
/// The channel SDK's C# side. On Android it starts the SDK bridge and asks it for the channel; a
/// build with no channel SDK (desktop, editor) reports channel 0. The SDK's callbacks may come on
/// a Java thread; they only store what they are handed.
/// </summary>
public class SDKManager : MonoSingleton<SDKManager>
{
    // The account token of the last login or registration; null after a switch of account.
    public string Token;
    public bool IsLogin;

    public override void Init()
    {
        base.Init();
        if (Application.platform == RuntimePlatform.Android)
            SDKInterfaceAndroid.InitSDK();
    }

    /// <summary>
    /// The numeric channel id, as a string (it becomes PublishCode3 and part of the version URL).
    /// </summary>
    public string getChannelLoginNumber()
    {
        if (Application.platform == RuntimePlatform.Android)
            return SDKInterfaceAndroid.GetChannelLoginNumber();
        return "0";
    }

    public void LoginSuccess(string token)
    {
        Token = token;
        IsLogin = true;
    }

    public void FastLoginSuccess(string token)
    {
        LoginSuccess(token);
    }

    public void RegisterSuccess(string token)
    {
        LoginSuccess(token);
    }

    public void QuickRegisterSuccess(string token)
    {
        LoginSuccess(token);
    }

    public void SwitchUserAccount(string flag)
    {
        Token = null;
        IsLogin = false;
    }
}

using UnityEngine;

/// <summary>
/// What the API needs to know of the device it runs on
/// </summary>
public static class PlatformExtraInfo
{
    // the editor talks to the development service, with the test account
    public static bool IsTestMode()
    {
        return Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor;
    }

    // a device is taken as online; a request that fails falls back to the cached response
    public static bool IsInternetReachable()
    {
        return true;
    }

    public static RuntimePlatform GetPlatform()
    {
        return Application.platform;
    }
}

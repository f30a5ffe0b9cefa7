// Stand-in for the Flurry analytics plug-ins (FlurryAndroid, FlurryBinding): not the real service.
// Calls are only logged.
using UnityEngine;

public static class FlurryAndroid
{
    static bool s_Connected;
    public static void onStartSession(string apiKey) { s_Connected = true; Debug.Log("[flurry] start session"); }
    public static void onEndSession() { s_Connected = false; Debug.Log("[flurry] end session"); }
    public static bool GetIsConnected() { return s_Connected; }
    public static void logEvent(string eventName) { logEvent(eventName, false); }
    /// <summary>
    /// isTimed is ignored in this stub; in Flurry itself such an event is timed until
    /// endTimedEvent.
    /// </summary>
    public static void logEvent(string eventName, bool isTimed) { Debug.Log("[flurry] " + eventName); }
    public static void endTimedEvent(string eventName) { Debug.Log("[flurry] end " + eventName); }
}

public static class FlurryBinding
{
    public static void logEvent(string eventName) { Debug.Log("[flurry] " + eventName); }
}

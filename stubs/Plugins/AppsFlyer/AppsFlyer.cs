// Stand-in for the AppsFlyer analytics plugin: nothing is sent anywhere. The settings are kept and each
// tracked event is queued, so what the game reports can be read back.
using System.Collections.Generic;

public static class AppsFlyer
{
    public static string appsFlyerKey { get; private set; }
    public static string appId { get; private set; }
    public static string currencyCode { get; private set; }
    public static string customerUserId { get; private set; }
    public static readonly List<KeyValuePair<string, Dictionary<string, string>>> trackedEvents = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public static void setAppsFlyerKey(string key) { appsFlyerKey = key; }
    public static void setAppID(string id) { appId = id; }
    public static void setCurrencyCode(string code) { currencyCode = code; }
    public static void setCustomerUserID(string id) { customerUserId = id; }

    public static void trackEvent(string eventName, string eventValue)
    {
        trackedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, new Dictionary<string, string> { { "value", eventValue } }));
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        trackedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, new Dictionary<string, string>(eventValues)));
    }
}

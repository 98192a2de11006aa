// Stand-in for the Partytrack measurement SDK (the calls the game makes): keeps what it is told and sends nothing.
using System.Collections.Generic;

public static class Partytrack
{
    /// <summary>The configuration key for the app's own id of the user.</summary>
    public const string ClientID = "client_id";

    /// <summary>Each call so far, one line each.</summary>
    public static readonly List<string> Calls = new List<string>();

    public static void openDebugInfo()
    {
        Calls.Add("openDebugInfo");
    }

    public static void start(int appId, string appKey)
    {
        Calls.Add("start " + appId);
    }

    public static void setConfigure(string key, string value)
    {
        Calls.Add("setConfigure " + key + "=" + value);
    }

    public static void setCustomEventParameter(string key, string value)
    {
        Calls.Add("setCustomEventParameter " + key + "=" + value);
    }

    public static void sendEvent(int eventId)
    {
        Calls.Add("sendEvent " + eventId);
    }

    public static void sendPayment(string itemName, int itemNum, string itemPriceCurrency, double itemPrice)
    {
        Calls.Add("sendPayment " + itemName + " x" + itemNum + " " + itemPrice + " " + itemPriceCurrency);
    }
}

// Stand-in for the OneSignal push SDK (a push service, not rebuilt): Init keeps the handler, and
// the host's push command delivers a notification that the player opened through it.
using System.Collections.Generic;

public class OneSignal
{
    public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

    static NotificationReceived handler;

    public static void Init(string appId, string googleProjectNumber, NotificationReceived notificationDelegate)
    {
        handler = notificationDelegate;
    }

    /// <summary>A notification opened from outside the app (isActive false).</summary>
    public static void Open(string message, Dictionary<string, object> additionalData)
    {
        if (handler != null) handler(message, additionalData, false);
    }
}

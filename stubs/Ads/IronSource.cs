// Stand-in for the ironSource plug-in (an ad service, not rebuilt). A load fills at once and
// reports through IronSourceEvents; with NoFill set it reports a failure a second later, as a
// network would. A show prints that ironSource showed and reports the show and the close on the
// next frame.
using System;

public class IronSource
{
    public static bool NoFill;
    public static IronSource Agent { get; private set; } = new IronSource();
    bool ready;

    static IronSource()
    {
        UnityEngine.Engine.Resetting += () => { Agent = new IronSource(); NoFill = false; IronSourceEvents.Clear(); };
    }

    public void reportAppStarted() { }
    public string getAdvertiserId() { return "test-advertiser"; }
    public void validateIntegration() { }
    public void setUserId(string id) { }
    public void init(string appKey) { }

    public void loadInterstitial()
    {
        if (NoFill)
        {
            UnityEngine.Engine.Later(1, () => IronSourceEvents.onInterstitialAdLoadFailedEvent?.Invoke(new IronSourceError(509, "No fill")));
            return;
        }
        ready = true;
        IronSourceEvents.onInterstitialAdReadyEvent?.Invoke();
    }

    public bool isInterstitialReady() { return ready; }

    public void showInterstitial()
    {
        ready = false;
        UnityEngine.Debug.Log("Ad shown: ironSource interstitial");
        IronSourceEvents.onInterstitialAdOpenedEvent?.Invoke();
        IronSourceEvents.onInterstitialAdShowSucceededEvent?.Invoke();
        IronSourceEvents.onInterstitialAdClosedEvent?.Invoke();
    }
}

public class IronSourceConfig
{
    public static IronSourceConfig Instance { get; } = new IronSourceConfig();
    public void setClientSideCallbacks(bool status) { }
}

public class IronSourceError
{
    readonly int code;
    readonly string description;
    public IronSourceError(int code, string description) { this.code = code; this.description = description; }
    public int getCode() { return code; }
    public string getDescription() { return description; }
}

public static class IronSourceEvents
{
    public static Action onInterstitialAdReadyEvent, onInterstitialAdShowSucceededEvent, onInterstitialAdClickedEvent,
        onInterstitialAdOpenedEvent, onInterstitialAdClosedEvent;
    public static Action<IronSourceError> onInterstitialAdLoadFailedEvent, onInterstitialAdShowFailedEvent;

    internal static void Clear()
    {
        onInterstitialAdReadyEvent = onInterstitialAdShowSucceededEvent = onInterstitialAdClickedEvent = null;
        onInterstitialAdOpenedEvent = onInterstitialAdClosedEvent = null;
        onInterstitialAdLoadFailedEvent = onInterstitialAdShowFailedEvent = null;
    }
}

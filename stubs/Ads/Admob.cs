// Stand-in for the AdMob plug-in (an ad service, not rebuilt). A load fills at once and reports
// through interstitialEventHandler; with NoFill set it reports a failure a second later, as a
// network would. A show prints that AdMob showed and reports the close on the next frame.
namespace admob
{
    public delegate void AdmobEventHandler(string eventName, string msg);

    public enum AdmobGender { NONE, MALE, FEMAIL }

    public enum AdSize { Banner }

    public class AdmobEvent
    {
        public const string onAdLoaded = "onAdLoaded";
        public const string onAdFailedToLoad = "onAdFailedToLoad";
        public const string onAdClosed = "onAdClosed";
    }

    public class Admob
    {
        public static bool NoFill;

        static Admob()
        {
            UnityEngine.Engine.Resetting += () => NoFill = false;
        }

        public event AdmobEventHandler bannerEventHandler;
        public event AdmobEventHandler interstitialEventHandler;
        public string bannerShown;
        bool ready;

        public Admob Instance() { return this; }

        public void initAdmob(string bannerId, string interstitialId) { }

        public void setGender(AdmobGender gender) { }

        public void loadInterstitial()
        {
            if (NoFill)
            {
                UnityEngine.Engine.Later(1, () => interstitialEventHandler(AdmobEvent.onAdFailedToLoad, "no fill"));
                return;
            }
            ready = true;
            interstitialEventHandler?.Invoke(AdmobEvent.onAdLoaded, "");
        }

        public bool isInterstitialReady() { return ready; }

        public void showInterstitial()
        {
            ready = false;
            UnityEngine.Debug.Log("Ad shown: AdMob interstitial");
            UnityEngine.Engine.Later(0, () => interstitialEventHandler?.Invoke(AdmobEvent.onAdClosed, ""));
        }

        public void showBannerAbsolute(AdSize size, int x, int y, string name)
        {
            bannerShown = name + " at " + x + "," + y;
            bannerEventHandler?.Invoke(AdmobEvent.onAdLoaded, bannerShown);
        }

        public void removeBanner(string name) { bannerShown = null; }
    }
}

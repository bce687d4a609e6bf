// Stand-in for Facebook's Audience Network plug-in (an ad service, not rebuilt). LoadAd fills at
// once through InterstitialAdDidLoad, or with NoFill set reports InterstitialAdDidFailWithError;
// Show prints that Facebook showed and reports the close on the next frame, once the player has
// closed it.
using System;

namespace AudienceNetwork
{
    public class InterstitialAd
    {
        public static bool NoFill;

        static InterstitialAd()
        {
            UnityEngine.Engine.Resetting += () => NoFill = false;
        }

        public Action InterstitialAdDidLoad, InterstitialAdWillLogImpression, InterstitialAdDidClick, InterstitialAdDidClose;
        public Action<string> InterstitialAdDidFailWithError;

        public InterstitialAd(string placementId) { }

        public void Register(UnityEngine.GameObject gameObject) { }

        public void LoadAd()
        {
            if (NoFill) InterstitialAdDidFailWithError?.Invoke("No fill");
            else InterstitialAdDidLoad?.Invoke();
        }

        public bool Show()
        {
            UnityEngine.Debug.Log("Ad shown: Facebook interstitial");
            InterstitialAdWillLogImpression?.Invoke();
            UnityEngine.Engine.Later(0, () => InterstitialAdDidClose?.Invoke());
            return true;
        }
    }
}

// Stand-in for the ad SDK's Android clients, not the SDK: an interstitial loads at once, and
// showing it logs a line and closes it at once; the banner does nothing. No network.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    internal class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        private readonly IAdListener listener;
        private bool loaded;

        public AndroidInterstitialClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateInterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            listener.FireAdLoaded();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            loaded = false;
            Host.Print("Interstitial: shown");
            listener.FireAdOpened();
            listener.FireAdClosed();
        }

        public void DestroyInterstitial()
        {
            loaded = false;
        }

        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey) { }
    }

    internal class AndroidBannerClient : IGoogleMobileAdsBannerClient
    {
        public AndroidBannerClient(IAdListener listener) { }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) { }

        public void ShowBannerView() { }

        public void HideBannerView() { }

        public void DestroyBannerView() { }
    }
}

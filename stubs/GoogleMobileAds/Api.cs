// Stand-in for the ad SDK's public API, not the SDK: an interstitial that takes its client from
// GoogleMobileAdsClientFactory and is the listener that client fires; no network.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
    }

    public class InterstitialAd : IAdListener
    {
        private readonly IGoogleMobileAdsInterstitialClient client;

        public event EventHandler<EventArgs> AdClosed;

        public InterstitialAd(string adUnitId)
        {
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public bool IsLoaded()
        {
            return client.IsLoaded();
        }

        public void Show()
        {
            client.ShowInterstitial();
        }

        public void Destroy()
        {
            client.DestroyInterstitial();
        }

        /// <summary>
        /// Load, open and the other callbacks raise nothing here, while the SDK's InterstitialAd
        /// raises AdLoaded, AdOpened and similar events for them.
        /// </summary>
        void IAdListener.FireAdLoaded() { }

        void IAdListener.FireAdFailedToLoad(string message) { }

        void IAdListener.FireAdOpened() { }

        void IAdListener.FireAdClosing() { }

        void IAdListener.FireAdClosed()
        {
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdLeftApplication() { }
    }
}

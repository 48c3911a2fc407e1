/*
 * Creates ad clients through two static methods, which return new Android banner and interstitial
 * implementations regardless of the running platform.
 */
using GoogleMobileAds.Android;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds
{
    // Factory builds the Android ad clients.
    internal class GoogleMobileAdsClientFactory {
        public GoogleMobileAdsClientFactory()
        {
        }

        /// <summary>
        /// Each call builds a new client and hands it the caller's listener; nothing is cached.
        /// </summary>
        internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener)
        {
            return new AndroidBannerClient(listener);
        }

        internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(IAdListener listener)
        {
            return new AndroidInterstitialClient(listener);
        }
    }
}

/*
 * Always builds the Android banner and interstitial clients and hands each one the given listener,
 * whatever platform runs. Every call creates a new client; none is cached.
 */
using GoogleMobileAds.Android;
using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
    // This class creates GoogleMobileAds client objects.
    class GoogleMobileAdsClientFactory
    {
        // Creates a platform specific Banner Client.
        internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener)
        {
            return new AndroidBannerClient(listener);
        }

        // Creates a platform specific Interstitial Client.
        internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(IAdListener listener)
        {
            return new AndroidInterstitialClient(listener);
        }
    }
}

// Stand-in for the ad network's Android SDK interstitial: it loads at once, and a shown ad is closed by the user at once; each step prints as "[ads] ...".
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    public class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        private readonly IAdListener listener;
        private bool loaded;

        internal AndroidInterstitialClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            AndroidBannerClient.Print("interstitial created: " + adUnitId);
        }

        public void LoadAd(AdRequest request)
        {
            // Every load succeeds here and AdFailedToLoad is never fired, though the real SDK can
            // fail to load.
            AndroidBannerClient.Print("interstitial load: " + AndroidBannerClient.Describe(request));
            loaded = true;
            AndroidBannerClient.Print("interstitial loaded");
            listener.FireAdLoaded();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            if (!loaded)
                return;
            AndroidBannerClient.Print("interstitial shown");
            listener.FireAdOpened();
            loaded = false;
            AndroidBannerClient.Print("interstitial closed by the user");
            listener.FireAdClosing();
            listener.FireAdClosed();
        }

        public void DestroyInterstitial()
        {
            loaded = false;
            AndroidBannerClient.Print("interstitial destroyed");
        }
    }
}

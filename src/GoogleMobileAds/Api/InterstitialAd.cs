using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A full-screen ad, shown once it is loaded, through the platform's interstitial client.
    /// </summary>
    public class InterstitialAd : AdEvents
    {
        private readonly IGoogleMobileAdsInterstitialClient client;

        public InterstitialAd(string adUnitId)
        {
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }

        public bool IsLoaded() { return client.IsLoaded(); }

        public void Show() { client.ShowInterstitial(); }

        public void Destroy() { client.DestroyInterstitial(); }
    }
}

using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A banner ad, created at its size and position, through the platform's banner client.
    /// </summary>
    public class BannerView : AdEvents
    {
        private readonly IGoogleMobileAdsBannerClient client;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(this);
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }

        public void Show() { client.ShowBannerView(); }

        public void Hide() { client.HideBannerView(); }

        public void Destroy() { client.DestroyBannerView(); }
    }
}

// Stand-in for the ad network's Android SDK banner: it does synchronously what the device would, and prints each step as "[ads] ...".
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    public class AndroidBannerClient : IGoogleMobileAdsBannerClient
    {
        private static AndroidBannerClient last;
        private readonly IAdListener listener;
        private bool live;

        internal AndroidBannerClient(IAdListener listener)
        {
            this.listener = listener;
            last = this;
        }

        internal static void Print(string line)
        {
            Console.WriteLine("[ads] " + line);
        }

        internal static string Describe(AdRequest request)
        {
            return "gender " + request.Gender + ", child-directed " + request.TagForChildDirectedTreatment
                + ", test devices [" + string.Join(", ", request.TestDevices.ConvertAll(d => "\"" + d + "\"")) + "]";
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            live = true;
            Print("banner created: " + adUnitId + ", " + adSize.Width + "x" + adSize.Height + " at " + position);
        }

        public void LoadAd(AdRequest request)
        {
            // Every load succeeds here and AdFailedToLoad is never fired, while the real SDK can
            // report a failed load.
            Print("banner load: " + Describe(request));
            Print("banner loaded");
            listener.FireAdLoaded();
        }

        public void ShowBannerView() { Print("banner shown"); }

        public void HideBannerView() { Print("banner hidden"); }

        public void DestroyBannerView()
        {
            live = false;
            Print("banner destroyed");
        }

        // The user taps the live banner: it opens the ad and the user leaves the application.
        public static void Tap()
        {
            if (last == null || !last.live)
            {
                Print("no banner to tap");
                return;
            }
            Print("banner tapped");
            last.listener.FireAdOpened();
            last.listener.FireAdLeftApplication();
        }
    }
}

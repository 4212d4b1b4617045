/*
 * Keeps one interstitial ad shared by the whole game, reached through a singleton component that
 * the Instance property creates on demand. ShowAdIfLoaded shows the ad when it is ready and
 * otherwise starts a load. Closing an ad immediately loads the next one, so the game normally has
 * one waiting. Each load uses the shared request from AdMobAdRequestDefault, and the ad is
 * destroyed when the application quits.
 */
using UnityEngine;
using GoogleMobileAds.Api;

namespace NS_AdMobVelvavel
{
    public class AdMobInterstitional : MonoBehaviour
    {
        private static AdMobInterstitional instance;

        /// <summary>
        /// Static, so every instance of the component shares a single ad object.
        /// </summary>
        private static InterstitialAd interstitial;

        public void PreloadAd()
        {
            RequestInterstitial();
        }


        public void ShowAdIfLoaded()
        {
            // A null ad means no request was made yet, so the else branch creates and loads it.
            if (interstitial != null && interstitial.IsLoaded())
                interstitial.Show();
            else PreloadAd();
        }

        public bool IsLoaded
        {
            get {
                bool isLoaded = false;
                if (interstitial != null)
                    isLoaded = interstitial.IsLoaded();
                return isLoaded;
            }
            
        }


        public static AdMobInterstitional Instance {
            get {
                if(instance == null)
                {
                    // The holder object is created only on first access; later calls return the
                    // same component.
                    GameObject singletonesHolderObject = new GameObject("AdMobSingletoneGoogleMobileAdsINTOnce");
                    instance = singletonesHolderObject.AddComponent<AdMobInterstitional>();
                }

                return instance;
            }
        }

        private void RequestInterstitial()
        {
           

            // Initialize an InterstitialAd.
            if (interstitial == null) {
                // Handlers are attached only when the ad object is first built, so repeated loads
                // do not subscribe them twice.
                interstitial = new InterstitialAd(NS_AdMobVelvavel.NS_API.Settings.AdMobINT_ID);



                // Register for ad events.
                interstitial.AdLoaded += HandleInterstitialLoaded;
                interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
                interstitial.AdOpened += HandleInterstitialOpened;
                interstitial.AdClosing += HandleInterstitialClosing;
                interstitial.AdClosed += HandleInterstitialClosed;
                interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
            }
            // Load an interstitial ad.
            interstitial.LoadAd(NS_AdMobVelvavel.NS_API.AdMobAdRequestDefault.Get());
        }

        private void DestroyAd()
        {
            if (interstitial != null)
                interstitial.Destroy();
        }

        #region Interstitial callback handlers

        public  void HandleInterstitialLoaded(object sender, System.EventArgs args)
        {
        }


        public  void HandleInterstitialOpened(object sender, System.EventArgs args)
        {
        }

        void HandleInterstitialClosing(object sender, System.EventArgs args)
        {
        }


        public  void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
        }

        public  void HandleInterstitialClosed(object sender, System.EventArgs args)
        {
            // Reloads right after closing so the next ShowAdIfLoaded call finds an ad ready.
            PreloadAd();
        }

        public  void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
        {
        }
        #endregion


        private void OnApplicationQuit()
        {
            DestroyAd();
        }

    }

}

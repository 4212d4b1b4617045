/*
 * Shows a single top-of-screen banner for the whole game through a singleton component created on
 * first Instance access, which also loads the first ad once. Show and Hide record the wanted
 * visibility in a static flag, and when a new ad finishes loading HandleAdLoaded reapplies that
 * flag to it. Leaving the application through the banner triggers a fresh load, and the banner is
 * destroyed on quit.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using NS_AdMobVelvavel.NS_API;

namespace NS_AdMobVelvavel
{
    public class AdMobVelvavelBanner : MonoBehaviour
    {
        #region INIT
        /// <summary>
        /// Static, so the first load runs once per game even if the holder component is recreated
        /// later.
        /// </summary>
        static bool wasInit_staticInitialization_OnceForAllGame = false;

        private static AdMobVelvavelBanner instance;   

        private static BannerView bannerView;

        public static AdMobVelvavelBanner Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject singletonesHolderObject = new GameObject("AdMobSingletoneBanner");
                    instance = singletonesHolderObject.AddComponent<AdMobVelvavelBanner>();


                    if (wasInit_staticInitialization_OnceForAllGame == false)
                    {
                        instance.LoadAndvertisment();
                        wasInit_staticInitialization_OnceForAllGame = true;
                    }
                }


                return instance;
            }
        }
        #endregion

        #region BANNER
        /// <summary>
        /// Last visibility asked for through Show or Hide; it starts false, so a banner that loads
        /// before any Show call stays hidden.
        /// </summary>
        static bool isVisible = false;
        public void LoadAndvertisment()
        {
            
            RequestBanner();
        }


        public void Hide()
        {
            // Before the banner exists the call changes nothing, not even the stored flag.
            if (bannerView != null)
            {
                isVisible = false;
                bannerView.Hide();
            }
        }

        public void Show()
        {
            if (bannerView != null)
            {
                isVisible = true;
                bannerView.Show();
            }
        }

        private void RequestBanner()
        {
            // Create a 320x50 banner at the top of the screen.

            if (bannerView == null) {
                // Built and wired to handlers only once; later calls reuse this view and just load
                // a new ad into it.
                bannerView = new BannerView(NS_AdMobVelvavel.NS_API.Settings.AdMobBannerID, GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Top);

                // Register for ad events.
                bannerView.AdLoaded += HandleAdLoaded;
                bannerView.AdFailedToLoad += HandleAdFailedToLoad;
                bannerView.AdOpened += HandleAdOpened;
                bannerView.AdClosing += HandleAdClosing;
                bannerView.AdClosed += HandleAdClosed;
                bannerView.AdLeftApplication += HandleAdLeftApplication;
            }

            // Load a banner ad.
            LoadNewAdd();
        }


        private void LoadNewAdd()
        {
            // Load the banner with the request.
            bannerView.LoadAd(NS_AdMobVelvavel.NS_API.AdMobAdRequestDefault.Get());
        }

        private void DestroyAd()
        {
            if (bannerView != null)
                bannerView.Destroy();
        }



        #region Banner callback handlers

        public void HandleAdLoaded(object sender, System.EventArgs args)
        {
            // A newly loaded ad follows the last Show or Hide call, so Hide called while loading
            // keeps it hidden.
            if (isVisible)
                Show();
            else
                Hide();

            
        }

        public void HandleAdLeftApplication(object sender, System.EventArgs args)
        {
            // Requests a fresh ad in the same view once the user has left the app through the
            // banner.
            LoadNewAdd();
        }


        public void HandleAdOpened(object sender, System.EventArgs args)
        {
        }

        void HandleAdClosing(object sender, System.EventArgs args)
        {
        }

        public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
        }

        public void HandleAdClosed(object sender, System.EventArgs args)
        {
        }

        #endregion


        private void OnApplicationQuit()
        {
            DestroyAd();
        }

        #endregion

    }
}

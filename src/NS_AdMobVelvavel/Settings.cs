/*
 * Holds the banner and interstitial ad unit IDs and the three test device IDs that every ad object
 * and request reads.
 */
using UnityEngine;

namespace NS_AdMobVelvavel
{
    namespace NS_API
    {
 

        public static class Settings
        {

            public static string AdMobBannerID = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
            public static string AdMobINT_ID =
                 "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";


            /// You may specify test devices by hashed device ID to receive test ads when making ad requests from Android emulators or a physical device
            public static string testDevice1 =
                "YOUR_TEST_DEVICE_ID";

            /// <summary>
            /// Both are passed to AddTestDevice on every request, just like testDevice1.
            /// </summary>
            public static string testDevice2 = string.Empty;
            public static string testDevice3 = string.Empty;
             




        }




    }





}

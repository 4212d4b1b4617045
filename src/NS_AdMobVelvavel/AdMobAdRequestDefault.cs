/*
 * Builds the ad request used by both banner and interstitial loads: child-directed, with a gender
 * and three test device IDs from Settings.
 */
using UnityEngine;
using GoogleMobileAds.Api;

namespace NS_AdMobVelvavel
{
    namespace NS_API
    {
 

        public class AdMobAdRequestDefault
        {


            public static bool IsMale = false;
            
            public static AdRequest Get() {
                // Runs first and sets IsMale to false, so a value assigned to IsMale elsewhere
                // does not reach the request.
                NS_AdMobVelvavel.NS_API.Overwrite.SetTargeting();

                GoogleMobileAds.Api.Gender gender = Gender.Female;
                if (IsMale)
                    gender = Gender.Male;

                return
                            new AdRequest.Builder()
                                    .SetGender(gender)
                                    .TagForChildDirectedTreatment(true)
                                    .AddTestDevice(NS_AdMobVelvavel.NS_API.Settings.testDevice1)
                                    .AddTestDevice(NS_AdMobVelvavel.NS_API.Settings.testDevice2)
                                    .AddTestDevice(NS_AdMobVelvavel.NS_API.Settings.testDevice3)
                                    .Build();
              
            }
        }

    }



}

using GoogleMobileAds.Common;
using System;

namespace GoogleMobileAds.Api
{
    // This event class handle callbacks sent to ad listeners for
    // AdFailedToLoad events. Clients should use instances of this class in
    // methods added to the ad object's AdFailedToLoad delegate, for example:
    //
    // <code> ad.AdFailedToLoad += HandleFailedToReceiveAd; </code>
    //
    // The ad's reference and an AdFailedToLoadEventArgs instance will be sent 
    // when the AdFailedToLoad event is raised. Callbacks should be short,
    // non-blocking, and avoid calls into the Unity API. 

    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Returns a string describing why the ad request failed to return an ad.
        /// </summary>
        public string Message { get; set; }
    }
}

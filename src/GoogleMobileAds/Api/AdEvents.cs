/*
 * Implements IAdListener explicitly, so the Fire methods are reached only through that interface,
 * which is how the platform client holds this object. Each raises its event with this object as
 * sender. AdFailedToLoad carries the client's message and the others carry EventArgs.Empty; an
 * event with no subscriber is skipped.
 */
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The six ad events of BannerView and InterstitialAd, raised when their client fires them.
    /// </summary>
    public abstract class AdEvents : IAdListener
    {
        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        /// <summary>
        /// Taking the delegate as an argument means the null check and the call use one snapshot of
        /// the event.
        /// </summary>
        private void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        void IAdListener.FireAdLoaded() { Raise(AdLoaded); }

        void IAdListener.FireAdFailedToLoad(string message)
        {
            if (AdFailedToLoad != null)
                AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = message });
        }

        void IAdListener.FireAdOpened() { Raise(AdOpened); }

        void IAdListener.FireAdClosing() { Raise(AdClosing); }

        void IAdListener.FireAdClosed() { Raise(AdClosed); }

        void IAdListener.FireAdLeftApplication() { Raise(AdLeftApplication); }
    }
}

namespace GoogleMobileAds.Common
{
    using UnityEngine;

    /// <summary>
    /// User implemented handlers for AdListener event. The user can choose to provide handlers by
    /// assigning delegates to the events defined in  the respective events. They will be
    /// invoked in the UI thread.
    /// </summary>
    internal interface IAdListener
    {
        void FireAdLoaded();

        /// <summary>
        /// Unlike the other events, a failed load carries a message string describing the failure.
        /// </summary>
        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}

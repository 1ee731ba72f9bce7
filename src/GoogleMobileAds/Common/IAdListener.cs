namespace GoogleMobileAds.Common
{
    // This interface is required so that FireEvent() method can be overriden.
    internal interface IAdListener
    {
        /// <summary>
        /// Each method raises the matching ad lifecycle event.
        /// </summary>
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // This interface is required so that AdBuilderClient can support multiple implementations.
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates the native banner for the ad unit at a fixed screen position.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}

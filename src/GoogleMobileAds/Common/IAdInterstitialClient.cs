/*
 * Declares what a platform interstitial client provides (create, load, query, show and destroy),
 * plus a listener through which purchase callbacks come back as fire calls.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // This interface is required so that AdClient can support multiple implementations.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();

        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }

    internal interface IInAppPurchaseListener
    {
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        bool FireIsValidPurchase(string sku);
    }
}

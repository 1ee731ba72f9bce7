/*
 * Requests an interstitial ad on Awake with two test devices. ShowInterstitial does nothing until
 * the ad has loaded, and RefreshInterstitial replaces it with a freshly requested ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class ShowInterstitialAds : MonoBehaviour
{
    public string interstitialID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    public string testDeviceID = "YOUR_TEST_DEVICE_ID";

    private InterstitialAd interstitial;

    void Awake()
    {
        CreateAd();
    }

    private void CreateAd()
    {
        interstitial = new InterstitialAd(interstitialID);
        AdRequest request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice(testDeviceID).Build();
        interstitial.LoadAd(request);
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void RefreshInterstitial()
    {
        // The old ad is destroyed before the field is overwritten with the new one.
        interstitial.Destroy();
        CreateAd();
    }

    void OnDestroy()
    {
        interstitial.Destroy();
    }

}

using UnityEngine;
using GoogleMobileAds.Api;

public class ShowBannerAds : MonoBehaviour
{
    public string bannerID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    public string testDeviceID = "YOUR_TEST_DEVICE_ID";

    // Start is called before the first frame update
    void Start()
    {
        // The banner is anchored at the top right and loads as soon as this object starts; nothing
        // keeps a reference, so it is never hidden or destroyed here.
        BannerView bannerView = new BannerView(bannerID, AdSize.SmartBanner, AdPosition.TopRight);
        AdRequest request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice(testDeviceID).Build();
        bannerView.LoadAd(request);
    }

}

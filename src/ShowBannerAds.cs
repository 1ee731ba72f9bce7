using UnityEngine;
using GoogleMobileAds.Api;

public class ShowBannerAds : MonoBehaviour
{
    public string bannerID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    public string testDeviceID = "YOUR_TEST_DEVICE_ID";

    private BannerView bannerView;

    // Start is called before the first frame update
    void Start()
    {
        // The banner is anchored at the top right and loads as soon as this object starts; it is
        // destroyed with this object.
        bannerView = new BannerView(bannerID, AdSize.SmartBanner, AdPosition.TopRight);
        AdRequest request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice(testDeviceID).Build();
        bannerView.LoadAd(request);
    }

    void OnDestroy()
    {
        // There is no banner when the object goes before its Start.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }

}

// Stand-in for the ad network's plug-in (not its code): no network. An ad counts as loaded once
// LoadAd ran, showing uses it up, and a destroyed ad never shows. The static members let the host
// see what a player would see.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public IReadOnlyList<string> TestDevices { get; }

        AdRequest(List<string> testDevices) { TestDevices = testDevices; }

        public class Builder
        {
            readonly List<string> testDevices = new List<string>();

            public Builder AddTestDevice(string deviceId)
            {
                testDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build() => new AdRequest(new List<string>(testDevices));
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class BannerView
    {
        /// <summary>The banner made last, for the host.</summary>
        public static BannerView Last { get; private set; }

        public AdSize Size { get; }
        public AdPosition Position { get; }
        public bool IsLoaded { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            Size = adSize;
            Position = position;
            Last = this;
        }

        public void LoadAd(AdRequest request) => IsLoaded = true;

        public void Destroy() => IsLoaded = false;
    }

    public class InterstitialAd
    {
        /// <summary>How many interstitials have been shown, for the host.</summary>
        public static int ShownCount { get; private set; }

        bool loaded, destroyed;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => loaded = !destroyed;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                ShownCount++;
            }
        }

        public void Destroy()
        {
            destroyed = true;
            loaded = false;
        }
    }
}

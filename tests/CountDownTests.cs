/*
 * Checks the countdown before play in a hand-built scene and in the scene Scene.Level(2) loads. It
 * reads Time.timeScale, the text, its enabled flag and the interstitial ad count.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CountDownTests
{
    [Fact]
    public void CountdownFreezesTimeThenCountsThreeTwoOneAndHides()
    {
        Text text = null;
        Scene.Of(() =>
        {
            text = new GameObject("CountDownText").AddComponent<Text>();
            text.gameObject.AddComponent<CountDownManager>();
        });

        Host.Frame(0.02f);
        // Time freezes on the first frame, and the text stays empty until about 3 s. It then
        // counts 3, 2, 1 a second apart, time resumes by 2, and the text hides after 1.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(text.enabled);
        Host.Run(2.8f);
        Assert.Equal("", text.text);
        Host.Run(0.3f);
        Assert.Equal("3", text.text);
        Assert.Equal(0f, Time.timeScale);
        Host.Run(1f);
        Assert.Equal("2", text.text);
        Assert.Equal(1f, Time.timeScale);
        Host.Run(1f);
        Assert.Equal("1", text.text);
        Assert.True(text.enabled);
        Host.Run(1f);
        Assert.False(text.enabled);
    }

    [Fact]
    public void NextLevelCountdownShowsTheAdWhileFrozenThenResumesAndRefreshesIt()
    {
        Scene.Level(2);
        Text text = Scene.Find<Text>("CountDownText"), nextLevel = Scene.Find<Text>("NextLevelText");
        int shown = InterstitialAd.ShownCount;

        Host.Frame(0.02f);
        // Here the ad shows on the first frame and 3 appears at once; time stays frozen until both
        // texts hide.
        Assert.Equal(shown + 1, InterstitialAd.ShownCount);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("3", text.text);
        Host.Run(1.1f);
        Assert.Equal("2", text.text);
        Host.Run(1f);
        Assert.Equal("1", text.text);
        Assert.Equal(0f, Time.timeScale);
        Host.Run(1f);
        Assert.False(text.enabled);
        Assert.False(nextLevel.enabled);
        Assert.Equal(1f, Time.timeScale);
        Scene.Find<ShowInterstitialAds>("Ads").ShowInterstitial();
        Assert.Equal(shown + 2, InterstitialAd.ShownCount);
    }
}

using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CountDownTests
{
    public CountDownTests() => Host.Reset();

    [Fact]
    public void CountdownFreezesTimeThenCountsThreeTwoOneAndHides()
    {
        Text text = null;
        Host.Register(0, () =>
        {
            text = new GameObject("CountDownText").AddComponent<Text>();
            text.gameObject.AddComponent<CountDownManager>();
        });
        Host.LoadScene(0);

        Host.Frame(0.02f);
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
}

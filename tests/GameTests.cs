/*
 * Checks the game flow around the player: the game-over screen and the saved best score, pausing
 * through the menu keys and the info panels, restart, quit, and saving and restoring a run. It
 * also covers the HUD layout and the ads. Most tests load level 0 and read UI objects by name
 * through Scene.Find. PlayerPrefs and the static InterstitialAd.ShownCount carry state between
 * calls, so each test compares the ad count with a value it captured earlier rather than with a
 * fixed number.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Looks the manager up on every use, so after a scene reload it returns the newly loaded
    /// manager.
    /// </summary>
    static GameManager Manager => Scene.Find<GameManager>("GameManager");

    /// <summary>Plays until 1.9 s after the player dies with the score, the best saved before it.</summary>
    static Canvas DieWith(int best, int score)
    {
        Scene.Playing(0);
        PlayerPrefs.SetInt("max_score", best);
        ScoreManager.score = score;
        Scene.Find<DinasourHealth>("Player").currentHealth = 0;
        // 1.9 s stops just short of the 2 s delay before the game-over screen, which leaves the
        // caller to cross it.
        Host.Run(1.9f);
        return Scene.Find<Canvas>("GameOverCanvas");
    }

    [Fact]
    public void TwoSecondsAfterDeathTheGameOverScreenShowsTheScoreAndTheBestBeforeAndFreezesTime()
    {
        Canvas canvas = DieWith(500, 800);
        // Taken before the screen appears, so the check below proves that exactly one interstitial
        // is shown with the game-over screen.
        int shown = InterstitialAd.ShownCount;
        Assert.False(canvas.enabled);
        Host.Run(0.2f);
        Assert.True(canvas.enabled);
        // The labels carry no space after the colon, and the max label shows the best from before
        // the run (500) while 800 is saved.
        Assert.Equal("Score :800", Scene.Find<Text>("CurrentScoreText").text);
        Assert.Equal("Max Score :500", Scene.Find<Text>("MaxScoreText").text);
        Assert.Equal(800, PlayerPrefs.GetInt("max_score"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(shown + 1, InterstitialAd.ShownCount);

        // Resumed from the menu, the game over does not come again.
        Manager.ResumeGame();
        Host.Run(2.1f);
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// Rows give the previous best, the run's score, the max label expected and the value saved:
    /// the label keeps the old best, and the saved value is the larger of the two.
    /// </summary>
    [Theory]
    [InlineData(900, 800, 900, 900)]
    [InlineData(800, 800, 800, 800)]
    [InlineData(0, 800, 0, 800)]
    public void TheMaxShownIsTheBestBeforeThisRun(int best, int score, int shown, int saved)
    {
        DieWith(best, score);
        Host.Run(0.2f);
        Assert.Equal("Max Score :" + shown, Scene.Find<Text>("MaxScoreText").text);
        Assert.Equal(saved, PlayerPrefs.GetInt("max_score"));
    }

    [Theory]
    [InlineData(KeyCode.Escape)]
    [InlineData(KeyCode.Home)]
    [InlineData(KeyCode.Menu)]
    public void MenuKeysOpenTheMenuAndPauseUntilResume(KeyCode key)
    {
        Scene.Playing(0);
        Canvas menu = Scene.Find<Canvas>("MenuCanvas");
        Host.PressKey(key);
        // A single frame lets the key press register; ResumeGame below closes the menu at once,
        // with no frame needed.
        Host.Frame(0.02f);
        Assert.True(menu.enabled);
        Assert.Equal(0f, Time.timeScale);
        Manager.ResumeGame();
        Assert.False(menu.enabled);
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData(1920, 1080, 50)]
    [InlineData(1080, 1920, 550)]
    public void InfoInsetsThePanelsByOrientationAndPausesUntilResume(int width, int height, float inset)
    {
        Scene.Playing(0);
        Canvas info = Scene.Find<Canvas>("InfoCanvas");
        // Landscape 1920×1080 expects an inset of 50 and portrait 1080×1920 expects 550, applied
        // to the bottom as offsetMin.y and to the top as −offsetMax.y on each of the three tagged
        // panels.
        Host.SetScreen(width, height);
        Manager.ShowInfoCanvas();
        Assert.True(info.enabled);
        Assert.Equal(0f, Time.timeScale);
        GameObject[] panels = GameObject.FindGameObjectsWithTag("ResizablePanel");
        Assert.Equal(3, panels.Length);
        Assert.All(panels, p => Assert.Equal(inset, p.GetComponent<RectTransform>().offsetMin.y));
        Assert.All(panels, p => Assert.Equal(-inset, p.GetComponent<RectTransform>().offsetMax.y));
        Manager.ResumeGame();
        Assert.False(info.enabled);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RestartGoesFromSceneZeroToOneThenReloadsAndRefreshesTheAdAndQuitQuits()
    {
        Scene.Playing(0);
        ShowInterstitialAds ads = Scene.Find<ShowInterstitialAds>("Ads");
        // Showing first uses up the loaded ad, so the extra show after ReStartGame counts only if
        // the restart reloaded it.
        ads.ShowInterstitial();
        int shown = InterstitialAd.ShownCount;
        Time.timeScale = 0;
        Manager.ReStartGame();
        Assert.Equal(1f, Time.timeScale);
        ads.ShowInterstitial();
        Assert.Equal(shown + 1, InterstitialAd.ShownCount);
        Host.Frame(0.02f);
        // Restarting from scene 0 loads scene 1, and restarting from scene 1 reloads it, which the
        // new ScoreText instance proves.
        Assert.Equal(1, Application.loadedLevel);

        Text score = Scene.Find<Text>("ScoreText");
        Manager.ReStartGame();
        Host.Frame(0.02f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotSame(score, Scene.Find<Text>("ScoreText"));

        Time.timeScale = 0;
        Manager.QuitGame();
        Assert.True(Host.QuitRequested);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void QuitAndSaveStoresTheRunAndOnlyTheNextStartRestoresIt()
    {
        Scene.Playing(2);
        Scene.Find<DinasourHealth>("Player").currentHealth = 37;
        ScoreManager.score = 120;
        Manager.QuitAndSaveGame();
        Assert.True(Host.QuitRequested);
        Assert.Equal(2, PlayerPrefs.GetInt("current_level"));

        // Resets with saved prefs kept and loads scene 0, as a fresh launch would, then returns
        // the player's health and the score after one frame.
        int[] NextStart()
        {
            Host.Reset(clearSaved: false);
            Level.Register();
            Host.LoadScene(0);
            Host.Frame(0.02f);
            return new[] { Scene.Find<DinasourHealth>("Player").currentHealth, ScoreManager.score };
        }
        Assert.Equal(new[] { 37, 120 }, NextStart());
        // The second start returns the defaults of 160 health and a score of 0, so the saved run
        // is restored only once.
        Assert.Equal(new[] { 160, 0 }, NextStart());
    }

    [Fact]
    public void TheHudSitsTwoSixteenthsDownWithTheSecondTaskAndTheIconsBelow()
    {
        Scene.Level(0);
        UIAdjuster ui = Scene.Find<UIAdjuster>("UIAdjuster");
        float Y(GameObject gameObject) => gameObject.GetComponent<RectTransform>().anchoredPosition.y;
        // The score, health and first task texts share y = −135, the second task sits 70 lower at
        // −205, and the three icons sit at −165.
        Assert.Equal(-135, Y(ui.scoreTextGameObj));
        Assert.Equal(-135, Y(ui.healthUIGameObj));
        Assert.Equal(-135, Y(ui.taskText1GameObj));
        Assert.Equal(-205, Y(ui.taskText2GameObj));
        Assert.All(new[] { ui.imageMeatGameObj, ui.imageStarGameObj, ui.imageSnowflakeGameObj }, i => Assert.Equal(-165, Y(i)));
    }

    [Fact]
    public void ABannerLoadsTopRightAndTheInterstitialShowsOnlyWhenLoaded()
    {
        Scene.Level(0);
        BannerView earlier = BannerView.Last;
        Host.Frame(0.02f);
        // The banner is created on the first frame, so the previous BannerView.Last must have been
        // replaced.
        Assert.NotSame(earlier, BannerView.Last);
        Assert.Equal(AdPosition.TopRight, BannerView.Last.Position);
        Assert.Same(AdSize.SmartBanner, BannerView.Last.Size);
        Assert.True(BannerView.Last.IsLoaded);

        ShowInterstitialAds ads = Scene.Find<ShowInterstitialAds>("Ads");
        int shown = InterstitialAd.ShownCount;
        ads.ShowInterstitial();
        // The second show finds no loaded ad, so only one counts until RefreshInterstitial loads
        // another.
        ads.ShowInterstitial();
        Assert.Equal(shown + 1, InterstitialAd.ShownCount);
        ads.RefreshInterstitial();
        ads.ShowInterstitial();
        Assert.Equal(shown + 2, InterstitialAd.ShownCount);
    }
}

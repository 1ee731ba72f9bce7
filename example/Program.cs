// The host's part of the engine: loads a level scene and plays it frame by frame, printing what
// the player would see. Arguments: the scene (default 0) and the seconds to play (default 120).
using System;
using System.Globalization;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

const float FrameLength = 0.02f;
int scene = args.Length > 0 ? int.Parse(args[0]) : 0;
float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 120;
// At the defaults, 120 / 0.02 gives 6000 frames, and the pause falls on frame 1500 (t = 30 s),
// with the resume 50 frames, one second, later.
int frames = (int)Math.Round(seconds / FrameLength), pauseFrame = frames / 4;
string[] canvases = { "GameOverCanvas", "MenuCanvas", "InfoCanvas" };
bool[] open = new bool[canvases.Length];
// Counting starts from the current static count, so only interstitials shown in this run are
// printed.
int adsShown = InterstitialAd.ShownCount, level = scene;

// The fixed seed lets the same arguments replay the same run.
UnityEngine.Random.InitState(1);
Level.Register();
Host.LoadScene(scene);
Console.WriteLine($"scene {scene} loads");

// The loop ends when the frames run out, the game quits, or GameOverCanvas was open after the
// previous frame.
for (int i = 1; i <= frames && !Host.QuitRequested && !open[0]; i++)
{
    float t = i * FrameLength;
    Host.SetAxis("Horizontal", 0.1f * MathF.Cos(t));
    if (i == pauseFrame)
    {
        // The key is pressed before Frame, which moves it into Input.down for that frame.
        Host.PressKey(KeyCode.Escape);
    }
    if (i == pauseFrame + 50)
    {
        Console.WriteLine($"{t,6:F1}s  menu: resume");
        Find<GameManager>("GameManager").ResumeGame();
    }
    Host.Frame(FrameLength);

    if (Application.loadedLevel != level)
    {
        level = Application.loadedLevel;
        Console.WriteLine($"{t,6:F1}s  scene {level} loads");
    }
    if (i == 1 && BannerView.Last.IsLoaded)
    {
        Console.WriteLine($"{t,6:F1}s  banner ad at {BannerView.Last.Position}");
    }
    if (InterstitialAd.ShownCount != adsShown)
    {
        adsShown = InterstitialAd.ShownCount;
        Console.WriteLine($"{t,6:F1}s  interstitial ad shows");
    }
    for (int c = 0; c < canvases.Length; c++)
    {
        GameObject canvas = GameObject.Find(canvases[c]);
        bool enabled = canvas.GetComponent<Canvas>().enabled;
        if (enabled && !open[c])
        {
            string texts = string.Join(" | ", canvas.GetComponentsInChildren<Text>().Select(x => x.text));
            Console.WriteLine($"{t,6:F1}s  {canvases[c]} opens: {texts}");
        }
        // Keeping last frame's state prints each canvas once per opening.
        open[c] = enabled;
    }
    // Every 50 frames is once a second.
    if (i % 50 == 0)
    {
        Console.WriteLine($"{t,6:F1}s  {Status()}");
    }
}

DinasourHealth player = Find<DinasourHealth>("Player");
// This is skipped when the game already quit or the player has no health left.
if (!Host.QuitRequested && player.currentHealth > 0)
{
    Console.WriteLine($"menu: quit and save (health {player.currentHealth}, score {ScoreManager.score})");
    Find<GameManager>("GameManager").QuitAndSaveGame();
}

static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

static string Status()
{
    Text countdown = Find<Text>("CountDownText"), nextLevel = GameObject.Find("NextLevelText")?.GetComponent<Text>();
    string shown = (nextLevel != null && nextLevel.enabled ? nextLevel.text + " " : "") + (countdown.enabled ? $"[{countdown.text}] " : "");
    // Substring(5) drops the leading "Image", so ImageStar prints as <Star>; only images that
    // GameObject.Find returns are listed.
    string icons = string.Concat(new[] { "ImageMeat", "ImageStar", "ImageSnowflake" }.Where(n => GameObject.Find(n) != null).Select(n => " <" + n.Substring(5) + ">"));
    int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
    return $"{shown}{Find<Text>("ScoreText").text} | task: {Find<Text>("TaskText1").text}{icons} {Find<Text>("TaskText2").text}"
        + $" | health {Find<DinasourHealth>("Player").currentHealth}"
        + $" | enemies {Count("Enemy")}, spiders {Count("Spider")}, helicopters {Count("Helicopter")}, tanks {Count("Tank")}"
        + $", barrels {Count("Barrel")}, shots {Count("Shot")}";
}

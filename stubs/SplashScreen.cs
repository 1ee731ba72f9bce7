// Stand-in for the native splash screen plug-in (not its code): the splash is up until the game
// hides it.
public static class SplashScreen
{
    public static bool IsShowing { get; private set; } = true;

    public static void Hide() => IsShowing = false;
}

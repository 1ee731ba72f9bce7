using System;
using UnityEngine;
using Xunit;

/// <summary>Loads scenes on the engine stand-in and runs them, as example/ does.</summary>
static class Scene
{
    /// <summary>A level scene as example/ builds it.</summary>
    public static void Level(int index)
    {
        Host.Reset();
        global::Level.Register();
        Host.LoadScene(index);
    }

    /// <summary>A level scene run past its countdown, with time running.</summary>
    public static void Playing(int index)
    {
        Level(index);
        Host.Frame(0.02f);
        Until(() => Time.timeScale == 1, 5);
    }

    /// <summary>A scene of the few objects that a script looks up.</summary>
    public static void Of(Action build)
    {
        Host.Reset();
        Host.Register(0, build);
        Host.LoadScene(0);
    }

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>Runs frames until the condition holds, failing after the seconds.</summary>
    public static void Until(Func<bool> condition, float seconds = 60)
    {
        for (int frame = 0; !condition(); frame++)
        {
            Assert.True(frame < seconds * 50, "not within " + seconds + " s");
            Host.Frame(0.02f);
        }
    }
}

/*
 * Checks the HUD score text, the level change that score triggers, and the player's health,
 * movement and steering while alive, paused or dead. Each test loads level 0, sets values directly
 * on ScoreManager or DinasourHealth, and advances frames through Host.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void TheHudShowsTheScoreAndReaching1200OnLevelOneLoadsLevelTwo()
    {
        Scene.Level(0);
        ScoreManager.score = 30;
        Host.Frame(0.02f);
        Assert.Equal("SCORE: 30", Scene.Find<Text>("ScoreText").text);
        ScoreManager.score = 1199;
        Host.Frame(0.02f);
        // 1199 is one short of the 1200 threshold; reaching it on level 0 loads scene index 2.
        Assert.Equal(0, Application.loadedLevel);
        ScoreManager.score = 1200;
        Host.Frame(0.02f);
        Assert.Equal(2, Application.loadedLevel);

        Text levelTwo = Scene.Find<Text>("ScoreText");
        ScoreManager.score = 1200;
        Host.Frame(0.02f);
        // On level 2 a score of 1200 does not load the scene again, which the same ScoreText
        // instance shows.
        Assert.Same(levelTwo, Scene.Find<Text>("ScoreText"));
    }

    [Fact]
    public void ThePlayerTakesDamageIsRestoredAndRunsAndSteersOnlyWhileAliveAndUnpaused()
    {
        Scene.Playing(0);
        DinasourHealth health = Scene.Find<DinasourHealth>("Player");
        Transform player = health.transform;
        health.TakeDamage(30);
        Assert.Equal(130, health.currentHealth);
        // Aid packs set health to the given value rather than adding to it: 130 becomes 55.
        health.SetCurrentHealthByAidPack(55);
        Assert.Equal(55, health.currentHealth);

        Host.SetAxis("Horizontal", 1);
        Vector3 at = player.position;
        Host.Run(1);
        // With the horizontal axis held at 1, one second moves the player about 14 units on both z
        // and x.
        Assert.InRange(player.position.z - at.z, 14f, 14.3f);
        Assert.InRange(player.position.x - at.x, 14f, 14.3f);

        Time.timeScale = 0;
        at = player.position;
        Host.Run(1);
        Assert.Equal(at, player.position);
        Time.timeScale = 1;
        health.currentHealth = 0;
        Host.Run(1);
        // Neither a time scale of 0 nor health of 0 moves the player.
        Assert.Equal(at, player.position);
    }
}

/*
 * Checks the moving world around the player: terrain leapfrogging at the side-end markers, the
 * camera following, the sea dip, the task cycle and pickups. The tests move the player directly
 * onto markers or pickups and then run a frame so the scene reacts. They read results from the
 * SceneryScroller fields, TaskManager's spawn points, the task texts and the static score.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests
{
    /// <summary>
    /// Puts the player exactly on a marker and runs one frame so the marker's effect happens.
    /// </summary>
    static void Pass(Transform player, GameObject marker)
    {
        player.position = marker.transform.position;
        Host.Frame(0.02f);
    }

    [Fact]
    public void TerrainsLeapfrogAtSideEndsTheCameraEasesAfterThePlayerAndTheSeaLowersIt()
    {
        Scene.Playing(0);
        Transform player = GameObject.FindGameObjectWithTag("Player").transform, camera = GameObject.Find("Main Camera").transform;
        SceneryScroller scroller = Scene.Find<SceneryScroller>("Player");
        // At z = 95 the sea takes the player down to y = −5 within half a second, and the player
        // is back at 0 two seconds later.
        player.position = new Vector3(0, 0, 95);
        Host.Run(0.5f);
        Assert.Equal(-5, player.position.y, 3);
        Host.Run(2);
        Assert.Equal(0, player.position.y, 3);

        // Each marker passed deactivates itself and arms the other one; passing marker 2 moves
        // terrain1 from 0 to 2000, and passing marker 1 again moves terrain2 to 3000.
        Pass(player, scroller.sideEndController1);
        Assert.False(scroller.sideEndController1.activeSelf);
        Assert.True(scroller.sideEndController2.activeSelf);
        Assert.Equal(0, scroller.terrain1.transform.position.z);
        Pass(player, scroller.sideEndController2);
        Assert.Equal(2000, scroller.terrain1.transform.position.z);
        Assert.True(scroller.sideEndController1.activeSelf);
        Assert.False(scroller.sideEndController2.activeSelf);
        Pass(player, scroller.sideEndController1);
        Assert.Equal(3000, scroller.terrain2.transform.position.z);
        Assert.Equal(2000, scroller.terrain1.transform.position.z);

        // The jumps leave the camera more than 1000 behind; with the player stopped, 3 s of easing
        // brings it to 20 behind, to the nearest unit.
        Assert.True(player.position.z - camera.position.z > 1000);
        Scene.Find<DinasourMovement>("Player").speed = 0;
        Host.Run(3);
        Assert.Equal(player.position.z - 20, camera.position.z, 0);
    }

    [Fact]
    public void TheSameTerrainIsNeverMovedTwiceInARow()
    {
        Scene.Level(0);
        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        SceneryScroller scroller = Scene.Find<SceneryScroller>("Player");
        // Both fields refer to one terrain, and this is set before the first frame runs.
        scroller.terrain2 = scroller.terrain1;
        Host.Frame(0.02f);
        Scene.Until(() => Time.timeScale == 1, 5);

        Pass(player, scroller.sideEndController1);
        for (int i = 0; i < 2; i++)
        {
            // Going back to the origin for a frame before each further pass of marker 2; the
            // shared terrain must still be at z = 0 at the end.
            player.position = Vector3.zero;
            Host.Frame(0.02f);
            Pass(player, scroller.sideEndController2);
        }
        Assert.Equal(0, scroller.terrain1.transform.position.z);
    }

    [Fact]
    public void TasksCycleThroughAttackLettersMeatStarAndSnowflakeAtEveryPoint()
    {
        Scene.Level(0);
        // The high health keeps the player alive through a cycle that runs for several minutes.
        Scene.Find<DinasourHealth>("Player").currentHealth = 100000;
        Text task1 = Scene.Find<Text>("TaskText1"), task2 = Scene.Find<Text>("TaskText2");
        Transform[] points = Scene.Find<TaskManager>("TaskManager").objectPoints;
        string[] icons = { "ImageMeat", "ImageStar", "ImageSnowflake" };
        (string text, string icon, System.Type pickup)[] cycle =
        {
            ("attack dinasours and spiders!", null, null),
            ("collect letters 'D,I,N,O' for +10p", null, typeof(LetterController)),
            ("collect", "ImageMeat", typeof(MeatController)),
            ("collect", "ImageStar", typeof(StarController)),
            ("collect", "ImageSnowflake", typeof(SnowFlakeController)),
            ("attack dinasours and spiders!", null, null),
        };
        // Matches the exact script type among a point's children, so a pickup of another type does
        // not count.
        bool Made(Transform point, System.Type pickup) => point.GetComponentsInChildren<MonoBehaviour>().Any(s => s.GetType() == pickup);

        System.Type previous = null;
        foreach ((string text, string icon, System.Type pickup) in cycle)
        {
            // Waits up to 26 s for each phase; collect phases show exactly one icon, every point
            // holds that phase's pickup, and the previous phase's pickups are all gone.
            Scene.Until(() => task1.text == text && (icon == null || GameObject.Find(icon) != null), 26);
            Assert.Equal(icon == null ? 0 : 1, icons.Count(i => GameObject.Find(i) != null));
            if (pickup != null)
            {
                Assert.All(points, p => Assert.True(Made(p, pickup)));
            }
            if (previous != null)
            {
                Assert.DoesNotContain(points, p => Made(p, previous));
            }
            previous = pickup;
            // 5.1 s after a task appears, both texts clear and every icon is gone; the last entry
            // shows the cycle wrapping back to the attack task.
            Host.Run(5.1f);
            Assert.Equal("", task1.text);
            Assert.Equal("", task2.text);
            Assert.All(icons, i => Assert.Null(GameObject.Find(i)));
        }
    }

    [Fact]
    public void PickupsTurnLettersAndGiveScoreSpeedAndSnow()
    {
        Scene.Playing(0);
        Scene.Find<DinasourHealth>("Player").currentHealth = 100000;
        DinasourMovement movement = Scene.Find<DinasourMovement>("Player");
        movement.speed = 0;
        TaskManager tasks = Scene.Find<TaskManager>("TaskManager");
        GameObject Put(GameObject prefab, float x) => Object.Instantiate(prefab, new Vector3(x, 0, 0), Quaternion.identity);
        void Take(GameObject pickup)
        {
            // Moves the player onto the pickup's x along the z = 0 line and runs one frame to
            // collect it.
            movement.transform.position = new Vector3(pickup.transform.position.x, 0, 0);
            Host.Frame(0.02f);
        }

        // Five letters at x = 100 to 500 all start as "D"; each one taken gives +10 and turns the
        // remaining letters to the next of I, N, O, and then back to D.
        GameObject[] letters = Enumerable.Range(1, 5).Select(i => Put(tasks.letterObject, 100 * i)).ToArray();
        Host.Frame(0.02f);
        Assert.All(letters, l => Assert.Equal("D", l.GetComponent<TextMesh>().text));
        string[] next = { "I", "N", "O", "D" };
        for (int i = 0; i < next.Length; i++)
        {
            int score = ScoreManager.score;
            Take(letters[i]);
            Assert.Equal(score + 10, ScoreManager.score);
            Assert.Equal(4 - i, GameObject.FindGameObjectsWithTag("Letter").Length);
            Assert.All(GameObject.FindGameObjectsWithTag("Letter"), l => Assert.Equal(next[i], l.GetComponent<TextMesh>().text));
        }

        Take(Put(tasks.meatObject, 700));
        // The player's speed was set to 0, so meat sets the speed to 2.
        Assert.Equal(2, movement.speed);
        int before = ScoreManager.score;
        Take(Put(tasks.starObject, 800));
        Assert.Equal(before + 10, ScoreManager.score);
        GameObject snowfall = GameObject.Find("Snow").transform.GetChild(0).gameObject;
        Assert.False(snowfall.activeSelf);
        Take(Put(tasks.snowFlakeObject, 900));
        Assert.True(snowfall.activeSelf);
        // Snowfall stays on for between 24.9 and 25.1 s after the snowflake is taken.
        Host.Run(24.9f);
        Assert.True(snowfall.activeSelf);
        Host.Run(0.2f);
        Assert.False(snowfall.activeSelf);
    }
}

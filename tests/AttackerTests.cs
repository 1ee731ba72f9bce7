using System.Linq;
using UnityEngine;
using Xunit;

public class AttackerTests
{
    /// <summary>
    /// This is true only while the object is active and in the scene, because
    /// FindGameObjectsWithTag lists just those; a destroyed, deactivated or prefab object gives
    /// false.
    /// </summary>
    static bool InPlay(GameObject gameObject) => GameObject.FindGameObjectsWithTag(gameObject.tag).Contains(gameObject);

    /// <summary>
    /// Gives the heading about the vertical axis in degrees: forward (1, 0, 0) gives 90 and (0, 0,
    /// -1) gives 180, and results lie between -180 and 180.
    /// </summary>
    static float Yaw(Transform transform) => System.MathF.Atan2(transform.forward.x, transform.forward.z) * 180 / System.MathF.PI;

    [Fact]
    public void EachTerrainGetsAHelicopterThatFliesInDropsSpidersLeavesAndIsRemoved()
    {
        Scene.Playing(0);
        Scene.Find<DinasourHealth>("Player").currentHealth = 100000;
        HeliPoints points = Scene.Find<HelicopterManager>("HelicopterManager").GetComponents<HeliPoints>()[0];
        Transform destination = points.destinationPoint;
        Host.Frame(0.02f);
        GameObject helicopter = destination.GetComponentInChildren<HelicopterController>().gameObject;
        // The first terrain's helicopter starts 600 units beyond its destination along +z, checked
        // to one decimal place.
        Assert.Equal(600, helicopter.transform.position.z - destination.position.z, 1);
        Host.Run(0.04f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Helicopter").Length);
        Transform rotor = helicopter.transform.GetChild(0);
        float yaw = Yaw(rotor);
        Host.Frame(0.02f);
        // One 0.02 s frame turns the rotor's heading by 15 degrees, which is 750 degrees per
        // second.
        Assert.Equal(15, Yaw(rotor) - yaw, 2);

        // It must close 599.5 units within 12.1 s, so it averages at least about 49.5 units per
        // second.
        Scene.Until(() => Vector3.Distance(helicopter.transform.position, destination.position) <= 0.5f, 12.1f);
        float arrived = Time.realtimeSinceStartup;
        // Counts spiders under hEnd; children whose own object is inactive are skipped by
        // GetComponentsInChildren.
        int Spiders() => points.hEnd.GetComponentsInChildren<SpiderController>().Length;
        Host.Run(3.9f);
        Assert.Equal(0, Spiders());
        // The checks fall at 4.1, 8.1, 12.1 and 16.1 s after arrival, each expecting that many
        // spiders, capped at the number of attack points.
        for (int spider = 1; spider <= 4; spider++)
        {
            Host.Run(spider == 1 ? 0.2f : 4f);
            Assert.Equal(System.Math.Min(spider, points.attackPoints.Length), Spiders());
        }

        // The run length is measured from the clock, so earlier waits do not shift it; a second
        // helicopter joins between 39.9 and 40.1 s after arrival.
        Host.Run(arrived + 39.9f - Time.realtimeSinceStartup);
        Assert.Single(destination.GetComponentsInChildren<HelicopterController>());
        Host.Run(0.2f);
        Assert.Equal(2, destination.GetComponentsInChildren<HelicopterController>().Length);
        // The first helicopter leaves play between 99.9 and 100.1 s after arrival.
        Host.Run(arrived + 99.9f - Time.realtimeSinceStartup);
        Assert.True(InPlay(helicopter));
        Host.Run(0.2f);
        Assert.False(InPlay(helicopter));
    }

    [Fact]
    public void ALeavingHelicopterFreesItsTerrainAndTheBlockerDestroysIt()
    {
        Scene.Playing(0);
        Scene.Find<DinasourHealth>("Player").currentHealth = 100000;
        Transform destination = Scene.Find<HelicopterManager>("HelicopterManager").GetComponents<HeliPoints>()[1].destinationPoint;
        Scene.Until(() => destination.GetComponentInChildren<HelicopterController>() != null, 1);
        GameObject helicopter = destination.GetComponentInChildren<HelicopterController>().gameObject;

        // A second helicopter joins within 53 s and helicopterCountOnTerrain1 then reads 1; within
        // 3 s more the first has left play, leaving only the newcomer.
        Scene.Until(() => destination.GetComponentsInChildren<HelicopterController>().Length == 2, 53);
        Assert.Equal(1, HelicopterManager.helicopterCountOnTerrain1);
        Scene.Until(() => !InPlay(helicopter), 3);
        Assert.Single(destination.GetComponentsInChildren<HelicopterController>());
    }

    [Fact]
    public void SpidersDropWalkToTheirPointChaseAndBiteWithinTheLimitAndDieInOneHit()
    {
        Scene.Playing(0);
        DinasourHealth player = Scene.Find<DinasourHealth>("Player");
        // With speed zeroed, the player and every point built from at stay fixed.
        Scene.Find<DinasourMovement>("Player").speed = 0;
        Vector3 at = player.transform.position;
        GameObject prefab = Scene.Find<HelicopterManager>("HelicopterManager").helicopterPrefab.GetComponent<HelicopterEnemyManager>().spider;
        Transform Point(float z)
        {
            Transform point = new GameObject("Point").transform;
            point.position = at + new Vector3(0, 0, z);
            return point;
        }
        // Each spider starts 30 units up and 60 ahead, with its end point right below it, and is
        // sent down.
        GameObject Drop(Transform attackPoint)
        {
            GameObject spider = Object.Instantiate(prefab, at + new Vector3(0, 30, 60), Quaternion.identity);
            spider.GetComponent<SpiderController>().SethPoints(Point(60), attackPoint);
            spider.GetComponent<SpiderController>().GoDown();
            return spider;
        }
        // The near point lies 20 units back from where the spiders land, and the far point 200
        // units past it.
        Transform nearPoint = Point(40), farPoint = Point(260);
        GameObject near = Drop(nearPoint), far = Drop(farPoint);

        Host.Run(0.5f);
        // After 0.5 s the near spider has fallen between 10 and 20 of its 30 units.
        Assert.InRange(near.transform.position.y, 10, 20);
        Scene.Until(() => near.transform.position.y <= at.y + 1, 1);
        Scene.Until(() => Vector3.Distance(near.transform.position, nearPoint.position) <= 1, 1);
        Scene.Until(() => player.currentHealth < 160, 3);
        Host.Run(5);
        // By now the far spider has covered its 200 units to within one.
        Assert.True(Vector3.Distance(far.transform.position, farPoint.position) <= 1);

        SpiderHealth health = near.GetComponent<SpiderHealth>();
        int score = ScoreManager.score;
        // One hit of 1 kills; the stub Animator's GetBool reports the die trigger once it has been
        // set.
        health.TakeDamage(1);
        Assert.True(health.currentHealth <= 0);
        Assert.True(near.GetComponent<Animator>().GetBool("die"));
        // A second hit leaves health at exactly 0, and the score has risen only once over both
        // hits.
        health.TakeDamage(1);
        Assert.Equal(0, health.currentHealth);
        Assert.Equal(score + 1, ScoreManager.score);
        float y = near.transform.position.y;
        // The dead spider sinks and leaves play between 1.9 and 2.1 s after the hits.
        Host.Run(1.9f);
        Assert.True(near.transform.position.y < y);
        Assert.True(InPlay(near));
        Host.Run(0.2f);
        Assert.False(InPlay(near));
    }

    [Fact]
    public void TanksDriveAimFireHomingSpheresAndGoAfter20Seconds()
    {
        Scene.Playing(0);
        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        TankSpawnManager tanks = Scene.Find<TankSpawnManager>("TankSpawnManager");
        Scene.Until(() => TankSpawnManager.TANKS_COUNT == 1, 5.1f);
        // made marks the first tank's appearance for the 20-second lifetime check.
        float made = Time.realtimeSinceStartup;
        GameObject tank = GameObject.FindGameObjectWithTag("Tank");
        Assert.Contains(tanks.spawnPoints, p => p.GetComponentInChildren<TankMovement>() != null);
        Transform tower = tank.transform.GetChild(0);

        float ahead = tank.transform.position.z - player.position.z;
        Host.Run(1);
        // In one second the tank closes 25 units of z on the player, rounded to whole units.
        Assert.Equal(ahead - 25, tank.transform.position.z - player.position.z, 0);
        Assert.True(Vector3.Distance(tower.forward, (player.position - tower.position).normalized) < 0.1f);

        Scene.Until(() => GameObject.Find("FireSphere(Clone)") != null, 4.1f);
        GameObject sphere = GameObject.Find("FireSphere(Clone)");
        // The sphere starts exactly 6 units above the tower and is gone within 3 s.
        Assert.Equal(tower.position + new Vector3(0, 6, 0), sphere.transform.position);
        Scene.Until(() => !InPlay(sphere), 3);

        Host.Run(made + 19.9f - Time.realtimeSinceStartup);
        Assert.True(InPlay(tank));
        Host.Run(0.2f);
        Assert.False(InPlay(tank));
    }

    [Fact]
    public void NoMoreThanFiveTanksAtOnce()
    {
        Scene.Of(() =>
        {
            TankSpawnManager tanks = new GameObject("TankSpawnManager").AddComponent<TankSpawnManager>();
            tanks.dinasourHealth = new GameObject("Player").AddComponent<DinasourHealth>();
            tanks.tank = Host.Prefab(new GameObject("Tank"));
            tanks.spawnTime = 0.1f;
            tanks.spawnPoints = new[] { new GameObject("TankSpawnPoint").transform };
        });
        // A spawn every 0.1 s gives about 20 chances in 2 s, yet the count stops at 5.
        Host.Run(2);
        Assert.Equal(5, TankSpawnManager.TANKS_COUNT);
    }

    [Theory]
    [InlineData(59, true)]
    [InlineData(61, false)]
    public void TowersFireOnlyWithinFireDistance(float distance, bool fired)
    {
        Scene.Of(() =>
        {
            // The player stands 59 or 61 units along z from a tower at the origin, so the firing
            // limit lies between them.
            new GameObject("Player") { tag = "Player" }.transform.position = new Vector3(0, 0, distance);
            new GameObject("Tower").AddComponent<TankTowerAttack>().ball = Host.Prefab(new GameObject("FireSphere"));
        });
        Host.Run(5.1f);
        Assert.Equal(fired, GameObject.Find("FireSphere(Clone)") != null);
    }

    [Fact]
    public void GunsFireBallsThatLastTheirDurationUntilThePlayerEntersTheBatteryStop()
    {
        Scene.Playing(0);
        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        Scene.Until(() => GameObject.Find("Ball(Clone)") != null, 3.1f);
        GameObject ball = GameObject.Find("Ball(Clone)");
        float x = ball.transform.position.x;
        Host.Run(0.5f);
        // The ball moves 10 units toward -x in 0.5 s, which is 20 units per second.
        Assert.Equal(x - 10, ball.transform.position.x, 0);
        Scene.Until(() => !InPlay(ball), 2.6f);

        // Once the player passes BatteryStop along z, no ball is seen at 3.1 s or 6 s later.
        Scene.Until(() => player.position.z > GameObject.Find("BatteryStop").transform.position.z, 20);
        Host.Run(3.1f);
        Assert.Null(GameObject.Find("Ball(Clone)"));
        Host.Run(6);
        Assert.Null(GameObject.Find("Ball(Clone)"));
    }

    [Fact]
    public void BarrelsRollTowardMinusZAndSinkTheEnemiesAndSpidersTheyHit()
    {
        Scene.Playing(0);
        Scene.Find<DinasourMovement>("Player").speed = 0;
        Scene.Until(() => GameObject.FindGameObjectWithTag("Barrel") != null, 6.1f);
        GameObject barrel = GameObject.FindGameObjectWithTag("Barrel");
        Assert.Contains(Scene.Find<BarrelSpawner>("BarrelSpawner").spawnPoints, p => Vector3.Distance(p.position, barrel.transform.position) < 0.01f);
        Host.Frame(0.02f);
        // After one frame the barrel's up axis points along -x, so it lies on its side.
        Assert.Equal(-1, (barrel.transform.rotation * Vector3.up).x, 2);
        Vector3 at = barrel.transform.position;
        Host.Run(0.5f);
        // It rolls 5 units toward -z in 0.5 s, which is 10 units per second, without drifting in
        // x.
        Assert.Equal(at.z - 5, barrel.transform.position.z, 1);
        Assert.Equal(at.x, barrel.transform.position.x, 3);

        GameObject enemy = Object.Instantiate(Scene.Find<EnemyManager>("EnemyManager").enemy, barrel.transform.position + new Vector3(0, 0, 5), Quaternion.Euler(0, 180, 0));
        GameObject spiderPrefab = Scene.Find<HelicopterManager>("HelicopterManager").helicopterPrefab.GetComponent<HelicopterEnemyManager>().spider;
        GameObject spider = Object.Instantiate(spiderPrefab, barrel.transform.position + new Vector3(0, 0, -5), Quaternion.identity);
        int count = EnemyManager.ENEMY_COUNT;
        Host.Run(1);
        // Within a second the enemy count drops by one and both have sunk below y = 0; they leave
        // play 1.5 s later, and the barrel leaves 4 s after that.
        Assert.Equal(count - 1, EnemyManager.ENEMY_COUNT);
        Assert.True(enemy.transform.position.y < 0);
        Assert.True(spider.transform.position.y < 0);
        Host.Run(1.5f);
        Assert.False(InPlay(enemy));
        Assert.False(InPlay(spider));
        Host.Run(4);
        Assert.False(InPlay(barrel));
    }
}

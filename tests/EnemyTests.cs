/*
 * Checks enemy behaviour in running scenes, in three parts: spawning on a timer under a count
 * limit, the difficulty manager's limit growth, and the enemy's chase, bite, death and sinking.
 * Each test first builds a fresh scene through Scene. It then advances time with Host.Run or
 * Host.Frame and reads the static counters EnemyManager.ENEMY_COUNT and
 * AutoLevelManager.MAX_DINASOUR_ENEMY_LIMIT. The timing assertions bracket each threshold closely,
 * so changing a spawn interval, a sink delay or a destroy delay breaks them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Copies the EnemyManager's own enemy prefab at the given position with no rotation, so a
    /// scene holding an object named "EnemyManager" must already be loaded.
    /// </summary>
    static GameObject Enemy(Vector3 position) =>
        Object.Instantiate(Scene.Find<EnemyManager>("EnemyManager").enemy, position, Quaternion.identity);

    [Fact]
    public void AnEnemyComesEverySpawnTimeAtTheScenePartPointParentedToIt()
    {
        Scene.Playing(0);
        // No barrel sinks an enemy here.
        Scene.Find<BarrelSpawner>("BarrelSpawner").StopEnemyManager();
        // The point is read before any time passes so the test can check that the spawned enemy
        // becomes its child.
        Transform point = Scene.Find<EnemyManager>("EnemyManager").spawnPoints[EnemyManager.SCENE_PART];
        // 9.9 s and then 0.2 s bracket the first spawn at 10 s, and the further 10 s brings
        // exactly one more.
        Host.Run(9.9f);
        Assert.Equal(0, EnemyManager.ENEMY_COUNT);
        Host.Run(0.2f);
        Assert.Equal(1, EnemyManager.ENEMY_COUNT);
        Assert.Single(point.GetComponentsInChildren<EnemyHealth>());
        Host.Run(10f);
        Assert.Equal(2, EnemyManager.ENEMY_COUNT);
    }

    [Fact]
    public void SpawningAllowsOneAboveTheLimitAndStopsOnceThePlayerIsDead()
    {
        // This scene holds only the objects the manager reads, so nothing else spawns or kills
        // enemies.
        EnemyManager manager = null;
        Scene.Of(() =>
        {
            manager = new GameObject("EnemyManager").AddComponent<EnemyManager>();
            manager.dinasourHealth = new GameObject("Player").AddComponent<DinasourHealth>();
            manager.enemy = Host.Prefab(new GameObject("Enemy"));
            manager.spawnTime = 0.1f;
            manager.spawnPoints = new[] { new GameObject("EnemySpawnPoint").transform };
        });
        // With a 0.1 s interval, 2 s gives about 20 chances to spawn, yet the count stops at 9,
        // one above the limit of 8.
        AutoLevelManager.MAX_DINASOUR_ENEMY_LIMIT = 8;
        Host.Run(2);
        Assert.Equal(9, EnemyManager.ENEMY_COUNT);

        // Zeroing the count means that any spawn after the death would show up as a nonzero count.
        EnemyManager.ENEMY_COUNT = 0;
        manager.dinasourHealth.currentHealth = 0;
        Host.Run(1);
        Assert.Equal(0, EnemyManager.ENEMY_COUNT);
    }

    /// <summary>
    /// Builds a scene holding only an AutoLevelManager, then sets the player's health once the
    /// scene has loaded and runs one 0.02 s frame, so the later waits start at 0.02 s.
    /// </summary>
    static void AutoLevel(int difficulty, int health)
    {
        Scene.Of(() =>
        {
            AutoLevelManager autoLevel = new GameObject("EnemyManager").AddComponent<AutoLevelManager>();
            autoLevel.dinasourHealth = new GameObject("Player").AddComponent<DinasourHealth>();
            autoLevel.levelDifficulty = difficulty;
        });
        Scene.Find<DinasourHealth>("Player").currentHealth = health;
        Host.Frame(0.02f);
    }

    [Theory]
    [InlineData(301, 56)]
    [InlineData(201, 48)]
    [InlineData(101, 40)]
    [InlineData(81, 32)]
    [InlineData(51, 24)]
    [InlineData(50, 8)]
    public void DifficultyOneMultipliesTheLimitByTheHealthBandEvery100Seconds(int health, int limit)
    {
        // 0.02 + 99.9 s leaves the limit at its starting 8, and the next 0.1 s crosses 100 s; for
        // example, health 201 turns 8 into 48, which is 8 × 6.
        AutoLevel(1, health);
        Host.Frame(99.9f);
        Assert.Equal(8, AutoLevelManager.MAX_DINASOUR_ENEMY_LIMIT);
        Host.Frame(0.1f);
        Assert.Equal(limit, AutoLevelManager.MAX_DINASOUR_ENEMY_LIMIT);
    }

    [Theory]
    [InlineData(151, 40)]
    [InlineData(101, 32)]
    [InlineData(51, 24)]
    [InlineData(41, 16)]
    [InlineData(25, 8)]
    public void HigherDifficultiesWeighTheHealthByTheDifficultyEvery40Seconds(int health, int limit)
    {
        // At difficulty 2, 0.02 + 40 s crosses the 40 s mark once; the rows expect 8 × 5, 4, 3, 2
        // and 1 as health falls from 151 to 25.
        AutoLevel(2, health);
        Host.Frame(40);
        Assert.Equal(limit, AutoLevelManager.MAX_DINASOUR_ENEMY_LIMIT);
    }

    [Fact]
    public void TheWeightRisesByTwoEveryFourthCallAndTheLimitCompounds()
    {
        // Health 30 at difficulty 2: the first four periods multiply by 1.5 (8→12→18→27→40, with
        // 40.5 truncated to 40), and the fifth multiplies by 3 (40→120).
        AutoLevel(2, 30);
        int[] limits = new int[5];
        for (int i = 0; i < limits.Length; i++)
        {
            Host.Frame(40);
            limits[i] = AutoLevelManager.MAX_DINASOUR_ENEMY_LIMIT;
        }
        Assert.Equal(new[] { 12, 18, 27, 40, 120 }, limits);
    }

    [Fact]
    public void EnemiesTurnRunAtAndBiteThePlayerWithBloodAndMarkItsDeath()
    {
        Scene.Playing(0);
        DinasourHealth player = Scene.Find<DinasourHealth>("Player");
        // A speed of 0 keeps the player still, so the enemy placed 20 units ahead on z has to turn
        // towards −z and come to it.
        Scene.Find<DinasourMovement>("Player").speed = 0;
        GameObject enemy = Enemy(player.transform.position + new Vector3(0, 0, 20));

        Host.Run(0.2f);
        Assert.True(enemy.transform.forward.z < -0.9f);
        // 160 is the player's starting health, so the first bite must land within 2 s.
        Scene.Until(() => player.currentHealth < 160, 2);
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        int health = player.currentHealth;
        Host.Run(1);
        // After the first bite, one second of contact costs between 1 and 2 health.
        Assert.InRange(health - player.currentHealth, 1, 2);

        player.currentHealth = 0;
        Host.Frame(0.02f);
        Assert.True(enemy.GetComponent<Animator>().GetBool("playerDead"));
    }

    [Fact]
    public void FrozenTimeStopsSpawnsBitesAndMovement()
    {
        Scene.Playing(0);
        DinasourHealth player = Scene.Find<DinasourHealth>("Player");
        // Placed 3 units from the player, so the enemy is already engaging by the time time is
        // frozen 0.3 s later.
        GameObject enemy = Enemy(player.transform.position + new Vector3(0, 0, 3));
        Host.Run(0.3f);
        Time.timeScale = 0;
        int health = player.currentHealth;
        Vector3 enemyAt = enemy.transform.position, playerAt = player.transform.position;

        // 12 s is longer than the 10 s spawn interval, so a count still at 0 shows that frozen
        // time also holds back spawning.
        Host.Run(12);
        Assert.Equal(health, player.currentHealth);
        Assert.Equal(enemyAt, enemy.transform.position);
        Assert.Equal(playerAt, player.transform.position);
        Assert.Equal(0, EnemyManager.ENEMY_COUNT);
    }

    [Fact]
    public void HitsAddScoreAndTheKillingOneMakesTheEnemyDieSinkAndGo()
    {
        Scene.Playing(0);
        // Placed at x = 1000, far from the player, so only the direct TakeDamage calls change its
        // health.
        GameObject enemy = Enemy(new Vector3(1000, 0, 0));
        EnemyHealth health = enemy.GetComponent<EnemyHealth>();
        Host.Frame(0.02f);
        int score = ScoreManager.score, count = EnemyManager.ENEMY_COUNT;

        health.TakeDamage(40);
        Assert.Equal(60, health.currentHealth);
        Assert.False(enemy.GetComponent<Animator>().GetBool("die"));
        // This hit brings health from 60 to 0, which sets the die flag, turns the collider into a
        // trigger and lowers the count by exactly one.
        health.TakeDamage(60);
        Assert.True(enemy.GetComponent<Animator>().GetBool("die"));
        Assert.True(enemy.GetComponent<CapsuleCollider>().isTrigger);
        Assert.Equal(count - 1, EnemyManager.ENEMY_COUNT);
        // Damage after death clamps health at 0 and does not lower the count again; the score
        // rises by 100 in total over the three hits.
        health.TakeDamage(10);
        Assert.Equal(0, health.currentHealth);
        Assert.Equal(count - 1, EnemyManager.ENEMY_COUNT);
        Assert.Equal(score + 100, ScoreManager.score);

        float y = enemy.transform.position.y;
        // The body stays put for about 3 s after death and then sinks, and it is removed between
        // 4.9 and 5.1 s.
        Host.Run(2.9f);
        Assert.Equal(y, enemy.transform.position.y);
        Host.Run(0.2f);
        Assert.True(enemy.transform.position.y < y);
        Assert.Equal(count - 1, EnemyManager.ENEMY_COUNT);
        Host.Run(1.8f);
        Assert.Contains(enemy, GameObject.FindGameObjectsWithTag("Enemy"));
        Host.Run(0.2f);
        Assert.DoesNotContain(enemy, GameObject.FindGameObjectsWithTag("Enemy"));
    }
}

/*
 * Registers a builder for each level scene with the host and, when the host loads one, creates the
 * whole scene from code: the player, the HUD and canvases, and the spawners with the prefabs they
 * clone. Make places each object at its parent's position plus an offset, Prefab marks an object
 * that is only cloned, and Sphere gives an object a collider with a radius. Build only wires
 * fields. The host wakes nothing while a builder runs, so every value set here is in place before
 * any Awake reads it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the level scenes as the editor would hold them: every object the scripts look up or are
/// wired to, named and tagged as they look them up. Art is left out; each collider is a sphere.
/// Scenes 0 and 1 are level one, scene 2 is level two.
/// </summary>
public static class Level
{
    /// <summary>
    /// Scenes 0 and 1 get the same level-one build. Host.LoadScene reads builders from a
    /// dictionary, so loading any other index throws KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Host.Register(0, () => Build(false));
        Host.Register(1, () => Build(false));
        Host.Register(2, () => Build(true));
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.SetParent(parent?.transform);
        // Offsets are added to the parent's world position, so SideEnd2 under Terrain2 (z 1000)
        // lands at z 1200. With no parent, the offsets are world coordinates.
        gameObject.transform.position = (parent == null ? Vector3.zero : parent.transform.position) + new Vector3(x, y, z);
        return gameObject;
    }

    static GameObject Prefab(string name, string tag = "Untagged") => Host.Prefab(Make(name, tag: tag));

    static void Sphere<T>(GameObject gameObject, float radius, bool trigger) where T : Collider, new()
    {
        T collider = gameObject.AddComponent<T>();
        // The host tests contacts only by centre distance against the sum of the radii, so a
        // CapsuleCollider acts as a sphere too.
        collider.radius = radius;
        collider.isTrigger = trigger;
    }

    /// <summary>A prefab with a body, a bite range and an animator, as enemies and spiders have.</summary>
    static GameObject Biter(string name)
    {
        // The tag is the name, so Program's status line can count live enemies and spiders by tag.
        GameObject biter = Prefab(name, name);
        Sphere<CapsuleCollider>(biter, 1.5f, false);
        // Against the player's radius-2 capsule, this radius-4 trigger pairs within 6 units, and
        // the 1.5 body collides within 3.5. The two colliders on one object never pair with each
        // other.
        Sphere<Collider>(biter, 4, true);
        biter.AddComponent<Animator>();
        return biter;
    }

    static GameObject Rect(string name, GameObject parent = null)
    {
        GameObject gameObject = Make(name, parent);
        gameObject.AddComponent<RectTransform>();
        return gameObject;
    }

    static Text Label(string name, GameObject parent = null) => Rect(name, parent).AddComponent<Text>();

    static void Canvas(string name, params string[] texts)
    {
        GameObject canvas = Make(name);
        // Canvases start disabled. Program prints a canvas when it turns enabled, and stops once
        // GameOverCanvas does.
        canvas.AddComponent<Canvas>().enabled = false;
        GameObject panel = Rect(name + "Panel", canvas);
        panel.tag = "ResizablePanel";
        foreach (string text in texts)
        {
            Label(text, panel);
        }
    }

    static void Build(bool levelTwo)
    {
        // The player, the world it runs over, the camera and the sea.
        GameObject player = Make("Player", tag: "Player");
        DinasourHealth health = player.AddComponent<DinasourHealth>();
        // This is set before Awake: since the host wakes objects only after Build returns,
        // DinasourHealth.Awake copies 160, not its default 100, into currentHealth.
        health.startingHealth = 160;
        // At 20 units a second and 0.02 s frames, the player moves 0.4 units a frame, mostly along
        // +z.
        player.AddComponent<DinasourMovement>().speed = 20;
        // DinasourMovement takes this Rigidbody in Awake and moves only through it.
        player.AddComponent<Rigidbody>();
        Sphere<CapsuleCollider>(player, 2, false);
        SceneryScroller scroller = player.AddComponent<SceneryScroller>();
        // The two terrains lie 1000 apart along z; at speed 20 the player crosses one in about 50
        // s.
        GameObject[] terrains = { Make("Terrain1"), Make("Terrain2", z: 1000) };
        scroller.terrain1 = terrains[0];
        scroller.terrain2 = terrains[1];
        scroller.sideEndController1 = Make("SideEnd1", terrains[0], z: 200, tag: "SideEndTag");
        scroller.sideEndController2 = Make("SideEnd2", terrains[1], z: 200, tag: "SideEndTag");
        Sphere<Collider>(scroller.sideEndController1, 20, true);
        Sphere<Collider>(scroller.sideEndController2, 20, true);
        // These are radius-20 triggers 200 into each terrain; the radius-2 player enters one under
        // 22 units away, near z 178, about 8.9 s into the level. The second starts inactive, so
        // the host leaves it out of contacts until it is activated.
        scroller.sideEndController2.SetActive(false);
        Make("Main Camera", y: 10, z: -20).AddComponent<SceneryFollower>().target = player.transform;
        GameObject sea = Make("Sea", terrains[0], y: -2.5f, z: 120);
        // The sea sits 2.5 below the player with a radius sum of 17, so the player enters at about
        // 16.8 units of level distance, near z 103.
        Sphere<Collider>(sea, 15, true);
        sea.AddComponent<SeaTrgiggerController>();

        // The HUD, the canvases, the ads and the game manager.
        Text score = Label("ScoreText");
        score.gameObject.AddComponent<ScoreManager>().nextLevelOpen = levelTwo;
        Text countdown = Label("CountDownText");
        if (levelTwo)
        {
            CountDownManager2 countdown2 = countdown.gameObject.AddComponent<CountDownManager2>();
            // Only level two makes this label; Program finds it by name and gets null in level
            // one.
            countdown2.nextLevel = Label("NextLevelText");
            countdown2.nextLevel.text = "NEXT LEVEL";
        }
        else
        {
            countdown.gameObject.AddComponent<CountDownManager>();
        }
        // UIAdjuster and, below, TaskManager get the same HUD objects, so both work on one set of
        // texts and images.
        UIAdjuster adjuster = Make("UIAdjuster").AddComponent<UIAdjuster>();
        adjuster.healthUIGameObj = Rect("HealthUI");
        adjuster.scoreTextGameObj = score.gameObject;
        adjuster.taskText1GameObj = Label("TaskText1").gameObject;
        adjuster.taskText2GameObj = Label("TaskText2").gameObject;
        adjuster.imageMeatGameObj = Rect("ImageMeat");
        adjuster.imageStarGameObj = Rect("ImageStar");
        adjuster.imageSnowflakeGameObj = Rect("ImageSnowflake");
        // This is index 0 of Program's canvas list; its opening ends Program's run.
        Canvas("GameOverCanvas", "CurrentScoreText", "MaxScoreText");
        Canvas("MenuCanvas");
        Canvas("InfoCanvas");
        GameObject ads = Make("Ads");
        ads.AddComponent<ShowInterstitialAds>();
        ads.AddComponent<ShowBannerAds>();
        Make("GameManager").AddComponent<GameManager>();

        // Dinosaur waves come from a point ahead of the player.
        GameObject blood = Prefab("Blood");
        GameObject enemy = Biter("Enemy");
        enemy.AddComponent<EnemyHealth>();
        enemy.AddComponent<EnemyMovement>();
        EnemyAttack bite = enemy.AddComponent<EnemyAttack>();
        bite.blood = blood;
        // Each bite takes 1 of the player's 160 health.
        bite.attackDamage = 1;
        GameObject enemies = Make("EnemyManager");
        EnemyManager enemyManager = enemies.AddComponent<EnemyManager>();
        enemyManager.dinasourHealth = health;
        enemyManager.enemy = enemy;
        enemyManager.spawnTime = 10;
        // The spawn point is placed 80 ahead of the player's build position (z 80) and parented to
        // the player.
        enemyManager.spawnPoints = new[] { Make("EnemySpawnPoint", player, z: 80).transform };
        AutoLevelManager autoLevel = enemies.AddComponent<AutoLevelManager>();
        autoLevel.dinasourHealth = health;
        // Difficulty is 2 in scene 2 and 1 in scenes 0 and 1.
        autoLevel.levelDifficulty = levelTwo ? 2 : 1;

        // Helicopters hover over each terrain and drop spiders; a blocker catches terrain one's as it
        // leaves, terrain two's is removed after its minute.
        GameObject spider = Biter("Spider");
        spider.AddComponent<SpiderHealth>();
        spider.AddComponent<SpiderController>();
        SpiderAttack spiderBite = spider.AddComponent<SpiderAttack>();
        spiderBite.blood = blood;
        spiderBite.attackDamage = 1;
        GameObject helicopter = Prefab("Helicopter", "Helicopter");
        Sphere<Collider>(helicopter, 5, false);
        helicopter.AddComponent<HelicopterController>();
        helicopter.AddComponent<HelicopterEnemyManager>().spider = spider;
        Make("Rotor", helicopter, y: 3).AddComponent<RotorController>();
        GameObject helicopters = Make("HelicopterManager");
        helicopters.AddComponent<HelicopterManager>().helicopterPrefab = helicopter;
        // The loop runs i = 1 then 0, so the first HeliPoints added is terrain two's, at x -30,
        // and the second is terrain one's, at x 30.
        for (int i = 1; i >= 0; i--)
        {
            HeliPoints points = helicopters.AddComponent<HeliPoints>();
            float x = i == 0 ? 30 : -30;
            points.destinationPoint = Make("HeliDestination", terrains[i], x, 40, 500).transform;
            points.hStart = Make("HeliDropStart", terrains[i], x, 35, 500).transform;
            // On terrain one these points are (30, 40, 500), (30, 35, 500) and (30, 0, 500);
            // terrain two's sit 1000 further along z.
            points.hEnd = Make("HeliDropEnd", terrains[i], x, 0, 500).transform;
            points.attackPoints = new[]
            {
                Make("AttackPoint", terrains[i], 15, 0, 450).transform,
                Make("AttackPoint", terrains[i], 0, 0, 420).transform,
                Make("AttackPoint", terrains[i], -15, 0, 450).transform,
            };
        }
        // The blocker stands at terrain one's helicopter height and x, but 200 nearer the start,
        // as a solid radius-5 collider.
        GameObject blocker = Make("Blocker", terrains[0], 30, 40, 300);
        Sphere<Collider>(blocker, 5, false);
        blocker.AddComponent<BlockerController>();

        // Tanks drive at the player and fire homing spheres.
        GameObject fireSphere = Prefab("FireSphere", "Shot");
        Sphere<Collider>(fireSphere, 1, false);
        fireSphere.AddComponent<FireSphereMovement>();
        GameObject tank = Prefab("Tank", "Tank");
        Sphere<Collider>(tank, 3, false);
        tank.AddComponent<TankMovement>();
        GameObject tower = Make("Tower", tank, y: 2);
        tower.AddComponent<TankTowerController>();
        tower.AddComponent<TankTowerAttack>().ball = fireSphere;
        TankSpawnManager tanks = Make("TankSpawnManager").AddComponent<TankSpawnManager>();
        tanks.dinasourHealth = health;
        tanks.tank = tank;
        tanks.spawnTime = 5;
        // The two spawn points are 150 ahead of the player, 15 to either side.
        tanks.spawnPoints = new[] { Make("TankSpawnPoint", player, -15, 0, 150).transform, Make("TankSpawnPoint", player, 15, 0, 150).transform };

        // A gun battery beside the first terrain, stopped when the player reaches its stop.
        GameObject ball = Prefab("Ball", "Shot");
        // The Rigidbody lets the host move the ball by its velocity each unpaused frame.
        ball.AddComponent<Rigidbody>();
        GameObject guns = Make("Guns", terrains[0], 40, 0, 300, "Guns");
        for (int i = 0; i < 2; i++)
        {
            GameObject gun = Make("Gun", guns, 0, 2, 20 * i);
            // A yaw of -90 turns local forward from +z to -x, facing from x 40 toward the track
            // near x 0.
            gun.transform.rotation = Quaternion.Euler(0, -90, 0);
            gun.AddComponent<GunController>().ball = ball;
        }
        GameObject batteryStop = Make("BatteryStop", terrains[0], z: 400);
        // The radius-2 player enters this radius-10 trigger near z 388.
        Sphere<Collider>(batteryStop, 10, true);
        batteryStop.AddComponent<BatteryStopController>();

        // Barrels roll at the player from points ahead of it.
        GameObject barrel = Prefab("Barrel", "Barrel");
        Sphere<Collider>(barrel, 1.5f, false);
        barrel.AddComponent<Rigidbody>();
        barrel.AddComponent<BarrelController>();
        BarrelSpawner barrels = Make("BarrelSpawner").AddComponent<BarrelSpawner>();
        barrels.barrel = barrel;
        barrels.spawnPoints = new[] { Make("BarrelSpawnPoint", player, -4, 0, 100).transform, Make("BarrelSpawnPoint", player, 4, 0, 100).transform };

        // Tasks put their pickups along both terrains; the snow shows when a snowflake is taken.
        TaskManager tasks = Make("TaskManager").AddComponent<TaskManager>();
        tasks.taskTextGameObj1 = adjuster.taskText1GameObj;
        tasks.taskTextGameObj2 = adjuster.taskText2GameObj;
        tasks.imageMeat = adjuster.imageMeatGameObj;
        tasks.imageStar = adjuster.imageStarGameObj;
        tasks.imageSnowflake = adjuster.imageSnowflakeGameObj;
        tasks.objectPoints = new Transform[20];
        for (int i = 0; i < 20; i++)
        {
            // i / 10 picks the terrain and i % 10 the slot, at local z 50, 150, ..., 950; i = 13,
            // for example, gives terrain two at local 350, world z 1350.
            tasks.objectPoints[i] = Make("ObjectPoint", terrains[i / 10], z: 100 * (i % 10) + 50).transform;
        }
        tasks.letterObject = Prefab("Letter", "Letter");
        tasks.letterObject.AddComponent<TextMesh>();
        tasks.letterObject.AddComponent<LetterController>();
        // The letter's trigger radius is 5; meat, star and snowflake use 3.
        Sphere<Collider>(tasks.letterObject, 5, true);
        tasks.meatObject = Prefab("Meat");
        tasks.meatObject.AddComponent<MeatController>();
        Sphere<Collider>(tasks.meatObject, 3, true);
        tasks.starObject = Prefab("Star");
        tasks.starObject.AddComponent<StarController>();
        Sphere<Collider>(tasks.starObject, 3, true);
        tasks.snowFlakeObject = Prefab("SnowFlake");
        tasks.snowFlakeObject.AddComponent<SnowFlakeController>();
        Sphere<Collider>(tasks.snowFlakeObject, 3, true);
        GameObject snow = Make("Snow", tag: "Snow");
        snow.AddComponent<SnowController>();
        // Snowfall starts inactive, so the host neither wakes nor updates it until it is
        // activated.
        Make("Snowfall", snow).SetActive(false);
    }
}

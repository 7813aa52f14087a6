// The program's own start, in place of the scene files: builds each scene from code, with the
// objects, components and prefabs the scripts find and use, and registers it by name.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each builder below runs on every load of its scene, after the host has dropped all objects of
/// the scene before, so every object, prefab and sound is made afresh per load and nothing carries
/// over from one scene to the next.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The host's LoadPending looks the pending scene name up in this table and prints "unknown
    /// scene" for any name not added here, so Program has to call this before Host.Run loads the
    /// first scene.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene("Cutscene", CutsceneScene);
        SceneManager.AddScene("000Title", TitleScene);
        SceneManager.AddScene("001Settings", SettingsScene);
        SceneManager.AddScene("002GamePlay", GamePlayScene);
        SceneManager.AddScene("003EndGame", EndGameScene);
        SceneManager.AddScene("004ToBeContinued", ToBeContinuedScene);
        SceneManager.AddScene("005GameOver", GameOverScene);
    }

    static void CutsceneScene()
    {
        MainCamera();
        Make("CutsceneHandler").AddComponent<CutsceneHandler>();
        var disc = Make("disc", prefab: true);
        disc.AddComponent<SpriteRenderer>();
        disc.AddComponent<SpriteChanger>().spriteArray = Sprites("disc", 4);
        disc.AddComponent<SinusoidalMove>();
        var spawner = Make("Disc Spawner").AddComponent<CinematicDiscSpawner>();
        // Three spawn points become children of the spawner, all at x = -10 with y at -2, 0 and 2,
        // and are named SpawnPoint0 to SpawnPoint2.
        spawner.spawnPoints = SpawnPoints(spawner.gameObject, -10f, -2f, 0f, 2f);
        spawner.enemyPrefabs = new[] { disc };
        // The scene's timeline: a disc every second from 1 s, then a swarm at 5 s.
        spawner.InvokeRepeating("Spawn", 1f, 1f);
        spawner.Invoke("SuperSpawn", 5f);
    }

    static void TitleScene()
    {
        MainCamera();
        TitleShip();
        Buttons();
        Make("StaticValues").AddComponent<StaticValues>();
        Make("CanvasCheat").AddComponent<Canvas>();
    }

    static void SettingsScene()
    {
        MainCamera();
        Make("Dropdown").AddComponent<Dropdown>();
        Make("GameHandler").AddComponent<KonamiCode>();
        var egg = Make("EasterEgg");
        egg.AddComponent<SpriteRenderer>();
        var easterEgg = egg.AddComponent<EasterEgg>();
        // Four sprites, egg0 to egg3, in index order.
        easterEgg.spriteArray = Sprites("egg", 4);
        easterEgg.cheatSound = Sound(egg, "cheatSound");
        easterEgg.hitSound = Sound(egg, "hitSound");
        easterEgg.eggSound = Sound(egg, "eggSound");
        easterEgg.eggCrack = Sound(egg, "eggCrack");
        Make("Settings").AddComponent<Settings>();
        Buttons();
        Make("StaticValues").AddComponent<StaticValues>();
        Make("CanvasCheat").AddComponent<Canvas>();
    }

    static void GamePlayScene()
    {
        MainCamera();
        var handler = Make("GameHandler");
        var game = handler.AddComponent<GameHandler>();
        // Three child objects, gameMusic0 to gameMusic2, each with its own AudioSource, end up at
        // indexes 0 to 2.
        game.gameMusic = Enumerable.Range(0, 3).Select(i => Sound(handler, "gameMusic" + i)).ToArray();
        game.bulletSound = Sound(handler, "bulletSound");
        game.italicSound = Sound(handler, "italicSound");
        game.enemyExplosion = Sound(handler, "enemyExplosion");
        game.tacoDropSound = Sound(handler, "tacoDropSound");
        game.crowdNoise = Sound(handler, "crowdNoise");
        game.powerupSound = Sound(handler, "powerupSound");
        game.shipDeathSprite = new Sprite("shipDeath");
        game.canvasLevelPrefab = CanvasPrefab("CanvasLevel");
        // LevelOverlay goes on the prefab itself, so every copy made from it carries one too.
        game.canvasLevelPrefab.AddComponent<LevelOverlay>();
        game.canvasCrowdPrefab = CanvasPrefab("CanvasCrowd");
        game.canvasPausePrefab = CanvasPrefab("CanvasPause");
        game.playerShip = PlayerShipPrefab();
        var italic = BulletPrefab("bullet_italic");
        italic.AddComponent<SinusoidalMove>();
        // Index 0 is the plain bullet and index 1 the italic one, which is the only one with
        // SinusoidalMove.
        game.bulletPrefabs = new[] { BulletPrefab("bullet"), italic };
        game.firstClonedShip = CloneShipPrefab("CloneShip1");
        game.secondClonedShip = CloneShipPrefab("CloneShip2");
        game.explosionPrefab = Make("Explosion", prefab: true);
        game.explosionPrefab.AddComponent<SpriteRenderer>().sprite = new Sprite("Explosion");
        var animator = game.explosionPrefab.AddComponent<Animator>();
        animator.clipLength = 0.5f;
        animator.behaviours = new StateMachineBehaviour[] { new DestroyOnExit() };

        var score = Make("ScoreValue");
        score.AddComponent<Text>();
        score.AddComponent<ScoreHandler>();
        var healthBar = Make("HealthBar");
        healthBar.AddComponent<Slider>();
        healthBar.AddComponent<HealthBarController>();
        // Fill is a child of HealthBar, and neither is a prefab, so both are live scene objects.
        Make("Fill", healthBar).AddComponent<Image>();

        Spawner("Floppy Spawner", FoePrefab<EnemyFloppy>("Floppy"));
        // The disc spawner gets four prefabs, aolcd0 to aolcd3, each an Enemy with EnemyHP.
        Spawner("Disc Spawner", Enumerable.Range(0, 4).Select(i => FoePrefab<Enemy>("aolcd" + i)).ToArray());
        Spawner("Homing Spawner", FoePrefab<EnemyHoming>("HomingDisc"));
        Spawner("AIMGuy Spawner", AimGuyPrefab());
        var bossSpawn = Make("BossSpawn").AddComponent<BossSpawn>();
        // SpawnPoints with x = 2 and the single y 6 gives one point, SpawnPoint0 at (2, 6), which
        // is taken by index 0.
        bossSpawn.spawnPoint = SpawnPoints(bossSpawn.gameObject, 2f, 6f)[0];
        // This has to come after firstClonedShip and secondClonedShip are set, because BossPrefab
        // copies those two references into the Sheep prefab; run any earlier, Sheep would get
        // nulls.
        bossSpawn.bossDog = BossPrefab(game);
    }

    static void EndGameScene()
    {
        MainCamera();
        Drawn("EndGameShip", new Vector3(-4f, -0.5f, 0f)).AddComponent<EndGameShip>();
        Drawn("Y2KBug", new Vector3(6.5f, 1f, 0f)).AddComponent<Y2KBug>();
        var messageBox = Make("CanvasMessageBox");
        messageBox.AddComponent<Canvas>();
        Make("Y2KBugText", messageBox).AddComponent<Text>();
        var writerObject = Make("TextWriter");
        var writer = writerObject.AddComponent<TextWriter>();
        writer.chitter = Sound(writerObject, "chitter");
        writer.chitterReverse = Sound(writerObject, "chitterReverse");
        // The text gets the TextWriter component built just above in this same scene, not a
        // prefab.
        Make("EndgameText").AddComponent<EndgameText>().textWriter = writer;
    }

    static void ToBeContinuedScene()
    {
        MainCamera();
        Make("Text").AddComponent<Text>();
        Make("SolidBackground").AddComponent<Image>();
        Make("CanvasPowerups").AddComponent<Canvas>();
        Make("ToBeContinued").AddComponent<ToBeContinued>();
    }

    static void GameOverScene()
    {
        MainCamera();
        TitleShip();
        Make("GameOver").AddComponent<GameOver>();
        Buttons();
    }

    // A child of a prefab is part of the prefab.
    static GameObject Make(string name, GameObject parent = null, bool prefab = false)
    {
        // && binds before ||, so the object is a prefab if asked for or if its parent is one; for
        // example, Sound(ship, "shipHit") on the PlayerShip prefab makes a prefab child.
        var go = new GameObject(name, prefab || parent != null && parent.prefab);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        return go;
    }

    /// <summary>
    /// Every scene builder starts with this camera object.
    /// </summary>
    static void MainCamera() => Make("Main Camera").AddComponent<Camera>();

    // A sound is an AudioSource on a child named after the field it fills.
    static AudioSource Sound(GameObject owner, string field) => Make(field, owner).AddComponent<AudioSource>();

    /// <summary>
    /// Sprites("disc", 4) gives sprites named disc0, disc1, disc2 and disc3.
    /// </summary>
    static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite(name + i)).ToArray();

    /// <summary>
    /// Makes a live scene object, not a prefab, placed at the given point and drawn with a sprite
    /// that has the object's own name.
    /// </summary>
    static GameObject Drawn(string name, Vector3 position)
    {
        var go = Make(name);
        go.transform.position = position;
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        return go;
    }

    static Transform[] SpawnPoints(GameObject owner, float x, params float[] ys) =>
        ys.Select((y, i) =>
        {
            // Makes one child per y, all sharing the same x and numbered from 0 in the order the
            // ys are given; the children are prefabs only when the owner is one.
            var point = Make("SpawnPoint" + i, owner);
            point.transform.position = new Vector3(x, y, 0f);
            return point.transform;
        }).ToArray();

    /// <summary>
    /// A live ship with its sprite and an Animator switched off, shared by the title and game-over
    /// scenes.
    /// </summary>
    static void TitleShip()
    {
        var ship = Make("Kazoo Ship");
        ship.AddComponent<SpriteRenderer>().sprite = new Sprite("ship");
        ship.AddComponent<Animator>().enabled = false;
    }

    static void Buttons()
    {
        var buttons = Make("Buttons");
        // Both sounds become children of Buttons; the title, settings and game-over scenes each
        // build their own copy.
        var controller = buttons.AddComponent<ButtonController>();
        controller.startSound = Sound(buttons, "startSound");
        controller.selectSound = Sound(buttons, "selectSound");
    }

    static GameObject CanvasPrefab(string name)
    {
        var canvas = Make(name, prefab: true);
        canvas.AddComponent<Canvas>();
        return canvas;
    }

    static void Spawner(string name, params GameObject[] prefabs)
    {
        var spawner = Make(name).AddComponent<RandomSpawner>();
        // Five points at x = 10, with y at -3, -1.5, 0, 1.5 and 3.
        spawner.spawnPoints = SpawnPoints(spawner.gameObject, 10f, -3f, -1.5f, 0f, 1.5f, 3f);
        spawner.enemyPrefabs = prefabs;
    }

    // Everything that moves: a sprite, a body and a circle collider.
    static GameObject Body(string name, float radius, bool trigger = true)
    {
        var go = Make(name, prefab: true);
        // The object's name is also its sprite's name, so PlayerShip draws the sprite named
        // PlayerShip.
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        go.AddComponent<Rigidbody2D>();
        var collider = go.AddComponent<Collider2D>();
        collider.radius = radius;
        // Colliders are triggers unless false is passed, as PlayerShip and AIMGuy do.
        collider.isTrigger = trigger;
        return go;
    }

    static GameObject PlayerShipPrefab()
    {
        var ship = Body("PlayerShip", 0.5f, false);
        ship.AddComponent<ShipController>();
        ship.AddComponent<Shooting>();
        var health = ship.AddComponent<PlayerHealth>();
        health.audioExplosion = Sound(ship, "audioExplosion");
        health.shipHit = Sound(ship, "shipHit");
        // The shield is a child of the ship prefab and so is a prefab as well; its sprite is
        // "shield", not its object's name.
        var shield = Make("Shield", ship);
        shield.AddComponent<SpriteRenderer>().sprite = new Sprite("shield");
        shield.AddComponent<ShieldController>();
        return ship;
    }

    static GameObject BulletPrefab(string name)
    {
        // Bullets get the smallest collider, radius 0.1, as a trigger.
        var bullet = Body(name, 0.1f);
        bullet.AddComponent<Bullet>();
        return bullet;
    }

    static GameObject CloneShipPrefab(string name)
    {
        var clone = Body(name, 0.3f);
        clone.AddComponent<CloneShipController>();
        var health = clone.AddComponent<CloneHealth>();
        health.audioExplosion = Sound(clone, "audioExplosion");
        health.shipHit = Sound(clone, "shipHit");
        clone.AddComponent<Shooting>();
        return clone;
    }

    static GameObject FoePrefab<T>(string name) where T : Component, new()
    {
        // Every foe from this helper has a trigger collider of radius 0.4 and an EnemyHP alongside
        // its script T.
        var foe = Body(name, 0.4f);
        foe.AddComponent<T>();
        foe.AddComponent<EnemyHP>();
        return foe;
    }

    static GameObject AimGuyPrefab()
    {
        var guy = Body("AIMGuy", 0.5f, false);
        guy.AddComponent<LineRenderer>();
        var aim = guy.AddComponent<EnemyAIMGuy>();
        // LaserStart is a child of the AIMGuy prefab, so when the host copies the prefab, it
        // repoints each copy's laserStartPosition at that copy's own child.
        aim.laserStartPosition = Make("LaserStart", guy).transform;
        aim.laserSound = Sound(guy, "laserSound");
        guy.AddComponent<EnemyHP>();
        return guy;
    }

    static GameObject BossPrefab(GameHandler game)
    {
        var boss = Body("bossDog", 1f);
        var dog = boss.AddComponent<BossDog>();
        dog.growlSound = Sound(boss, "growlSound");
        // Sheep is built before the array so that its two clone-ship fields can be filled first.
        var sheep = PowerUpPrefab<Sheep>("Sheep");
        sheep.GetComponent<Sheep>().firstClonedShip = game.firstClonedShip;
        sheep.GetComponent<Sheep>().secondClonedShip = game.secondClonedShip;
        // The taco prefab is not a child of the boss, so the host's copy leaves this reference as
        // it is, and every copy of the boss points at this one shared taco prefab.
        dog.platinumTacoPrefab = Body("PlatinumTaco", 0.4f);
        // Indexes 0 to 3 are Popsi, Italic, Sheep and Shield.
        dog.platinumTacoPrefab.AddComponent<PlatinumTaco>().powerupPrefabs = new[]
        {
            PowerUpPrefab<Popsi>("Popsi"), PowerUpPrefab<Italic>("Italic"), sheep, PowerUpPrefab<Shield>("Shield")
        };
        return boss;
    }

    static GameObject PowerUpPrefab<T>(string name) where T : Component, new()
    {
        // Each power-up carries its own script T plus a PowerUpMover, on a trigger collider of
        // radius 0.4.
        var powerUp = Body(name, 0.4f);
        powerUp.AddComponent<T>();
        powerUp.AddComponent<PowerUpMover>();
        return powerUp;
    }
}

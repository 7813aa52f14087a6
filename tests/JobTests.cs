/*
 * Drives the game through the Play helpers. Each test loads a scene with semicolon-separated host
 * commands (press, hold, release, wait, touch, pick, click). It then asserts on the active scene
 * name, static values, components found by object name and the lines the host printed. A later Run
 * continues from the state the earlier ones left, but output and Count see only that latest call's
 * lines. Enemies and power-ups are placed with Put from prefabs held by spawners, the boss and the
 * taco, instead of waiting for them to appear.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of shared/JOBS.md, run from the scene the job starts in.
public class JobTests : Play
{
    [Fact]
    public void Cutscene_DiscsFlyAndAnyKeyButALeftClickGoesToTheTitle()
    {
        // A left click at 5.1 s must leave the cutscene running; the scene is still checked as
        // Cutscene afterwards.
        Load("Cutscene", "wait 5.1;press Mouse0");
        Assert.Equal(5 + 25, Count("made disc(Clone)"));
        var disc = GameObject.Find("disc(Clone)");
        // -10 lies just past the view's left edge at x -8.89, so the first disc found has not
        // flown far off.
        Assert.True(disc.transform.position.x > -10f);
        Assert.StartsWith("disc", disc.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Cutscene", Scene);
        // Return, unlike the earlier left click, goes on to the title.
        Run("press Return");
        Assert.Equal("000Title", Scene);
    }

    [Fact]
    public void Title_SpaceStartsTheGameAfterTheShipAnimationAndEscapeOpensSettings()
    {
        StaticValues.cheatEnabled = true;
        // 1.2 s after Space the ship is animating and the scene has not changed; 0.2 s later it
        // has, so the change falls between 1.2 and 1.4 s.
        Load("000Title", "press Space;wait 1.2");
        Assert.Contains("sound played startSound", output);
        Assert.True(Find<Animator>("Kazoo Ship").enabled);
        Assert.True(Find<Canvas>("CanvasCheat").enabled);
        Assert.Equal("000Title", Scene);
        Run("wait 0.2");
        Assert.Equal("002GamePlay", Scene);
        // Loading the title again starts over; JoystickButton6 goes straight to settings.
        Load("000Title", "press JoystickButton6");
        Assert.Equal("001Settings", Scene);
    }

    [Fact]
    public void Settings_KeepsTheDifficultyAndShowsItOnReturn()
    {
        // The choice lives in StaticValues, so it survives the scene change and the dropdown shows
        // 2 when settings open again.
        Load("001Settings", "pick Dropdown 2;press Escape");
        Assert.Equal(2, StaticValues.difficultySetting);
        Assert.Equal("000Title", Scene);
        Run("press Escape;wait 0.1");
        Assert.Equal(2, Find<Dropdown>("Dropdown").value);
        // Space starts the title's ship animation, but with no wait the scene is still the title.
        Run("press Space");
        Assert.Equal("000Title", Scene);
    }

    [Fact]
    public void SecretCode_ShowsTheEggAndTwentyNineHitsTurnTheCheatOn()
    {
        Load("001Settings", SecretCode);
        Assert.True(Find<SpriteRenderer>("EasterEgg").enabled);
        // With the egg shown, Escape stays in settings; it and the 28 Space presses make the 29
        // hits of the test's name.
        Run("press Escape;" + Presses(28) + "wait 0.1");
        Assert.Equal("001Settings", Scene);
        Assert.True(StaticValues.cheatEnabled);
        Assert.Equal("egg3", Find<SpriteRenderer>("EasterEgg").sprite.name);
        Run("press Escape");
        Assert.Equal("000Title", Scene);
    }

    [Fact]
    public void GamePlay_StartsMusicTheOverlayAndTheShip()
    {
        // At 2.4 s the overlay is up and the ship is not; by 2.6 s the ship is there, with
        // maxVelocity 8 at the difficulty 1 that Play sets.
        Load("002GamePlay", "wait 2.4");
        Assert.Equal(1, Count("sound played gameMusic"));
        Assert.True(GameObject.Find("CanvasLevel(Clone)"));
        Assert.False(GameObject.Find("PlayerShip(Clone)"));
        Run("wait 0.2");
        Assert.True(GameObject.Find("PlayerShip(Clone)"));
        Assert.Equal(8f, GameObject.Find("PlayerShip(Clone)").GetComponent<ShipController>().maxVelocity);
        // The overlay is gone by 5.1 s.
        Run("wait 2.5");
        Assert.False(GameObject.Find("CanvasLevel(Clone)"));
    }

    [Fact]
    public void Flying_KeysAndTouchPushTheShipWithinItsLimits()
    {
        StaticValues.difficultySetting = 0;
        // On difficulty 0, holding RightArrow for 2 s reaches exactly 6; after release the speed
        // falls into 5..5.9 within 0.5 s.
        Load("002GamePlay", "wait 2.6;hold RightArrow;wait 2");
        var ship = GameObject.Find("PlayerShip(Clone)").GetComponent<Rigidbody2D>();
        Assert.Equal(6f, ship.velocity.x);
        Run("release RightArrow;wait 0.5");
        Assert.InRange(ship.velocity.x, 5f, 5.9f);
        // Holding D for 3 s stops the ship at exactly x 7, and when left alone its y still
        // changes.
        Run("hold D;wait 3;release D");
        Assert.Equal(7f, Ship.x);
        var still = Ship.y;
        Run("wait 0.5");
        Assert.NotEqual(still, Ship.y);
        // Screen point (20, 540) maps to world (20 / 1920 × 17.78 − 8.89, 540 / 1080 × 10 − 5) ≈
        // (−8.70, 0), left of the ship, so the ship is pushed left and the touch also fires.
        Run("touch 20 540;wait 0.1;untouch;wait 0.02");
        Assert.True(ship.velocity.x < 0f);
        Assert.Contains("made bullet(Clone)", output);
    }

    [Fact]
    public void Shooting_FiresWithACooldownAndBulletsGoPastTheEdge()
    {
        // Three fire presses give only two bullets, so one came inside the cooldown; Space and
        // LeftControl both fire.
        Load("002GamePlay", "wait 2.6;press Space;press Space;wait 0.2;press LeftControl;wait 0.02");
        Assert.Equal(2, Count("made bullet(Clone)"));
        Assert.Equal(2, Count("sound played bulletSound"));
        Run("wait 1");
        // Counted over this second alone: both bullets leave the view and are destroyed within 1
        // s.
        Assert.Equal(2, Count("destroyed bullet(Clone)"));
        // Setting the prefab directly switches to the italic bullet, which plays its own sound.
        Game.bulletPrefab = Game.bulletPrefabs[1];
        Run("press Space;wait 0.1");
        Assert.Contains("sound played italicSound", output);
        Assert.NotEqual(Ship.y - 0.03f, GameObject.Find("bullet_italic(Clone)").transform.position.y, 2);
    }

    [Fact]
    public void EnemyWaves_SpawnMoveAndDieByBulletOrByContact()
    {
        StaticValues.difficultySetting = 0;
        // On difficulty 0, 36 s are enough for every enemy kind to be made.
        Load("002GamePlay", "wait 36");
        foreach (var enemy in new[] { "Floppy", "aolcd", "HomingDisc", "AIMGuy" })
        {
            Assert.Contains("made " + enemy, output);
        }
        Load("002GamePlay", "wait 2.6");
        Put(Prefab("Floppy Spawner"), Ship.x + 3f, Ship.y - 0.03f);
        var homing = Put(Prefab("Homing Spawner"), 0f, 3f);
        // One shot kills the Floppy put ahead and adds 1000, shown as 001000, and its explosion
        // comes and goes within 0.7 s; meanwhile the homing enemy has moved closer to the ship.
        Run("press Space;wait 0.7");
        Assert.Equal("001000", Find<Text>("ScoreValue").text);
        Assert.Contains("destroyed Explosion(Clone)", output);
        Assert.True(Vector2.Distance(homing.transform.position, Ship) < Vector2.Distance(new Vector2(0f, 3f), Ship));
        Put(Prefab("Disc Spawner"), Ship.x, Ship.y);
        var leaving = Put(Prefab("Floppy Spawner"), -8.5f, 4f);
        // Contact kills add no score. The score stays at 001000 while the homing enemy is gone and
        // health ends two steps of 0.1 below full. The enemy put near the left edge also leaves
        // and is destroyed.
        Run("wait 1");
        Assert.Equal("001000", Find<Text>("ScoreValue").text);
        Assert.False(homing);
        Assert.Equal(0.8f, Game.playerHealth, 3);
        Assert.False(leaving);
    }

    [Fact]
    public void AimGuy_ChasesFiresItsLaserRetreatsAndFlashesRed()
    {
        Load("002GamePlay", "wait 2.6");
        // Put 5 to the right, the AIMGuy closes to within 4 in 1 s and fires its laser for 0.1 of
        // health in the next second. It then falls back beyond 3 within 0.5 s.
        var guy = Put(Prefab("AIMGuy Spawner"), Ship.x + 5f, Ship.y);
        Run("wait 1");
        Assert.True(guy.transform.position.x < Ship.x + 4f);
        Run("wait 1");
        Assert.Contains("sound played laserSound", output);
        Assert.Equal(0.9f, Game.playerHealth, 3);
        Run("wait 0.5");
        Assert.True(guy.transform.position.x > Ship.x + 3f);
        var near = Put(Prefab("AIMGuy Spawner"), Ship.x + 2.5f, Ship.y - 0.03f);
        // One shot at an AIMGuy 2.5 ahead lowers its green to 0.9, the red flash.
        Run("press Space;wait 0.08");
        Assert.Equal(0.9f, near.GetComponent<SpriteRenderer>().color.g, 3);
        Assert.Equal(0.8f, Game.playerHealth, 3);
    }

    [Fact]
    public void Damage_FollowsOnTheHealthBarAndDeathLeadsToGameOver()
    {
        Load("002GamePlay", "wait 2.6");
        // A Floppy put on the ship costs 0.1 health, and the health bar follows it.
        Put(Prefab("Floppy Spawner"), Ship.x, Ship.y);
        Run("wait 0.1");
        Assert.Equal(0.9f, Game.playerHealth, 3);
        Assert.Equal(0.9f, Find<Slider>("HealthBar").value, 3);
        // With health set to 0 directly, within 4.9 s the ship is inactive, shows its death
        // sprite, an explosion is made and some music track drops to pitch 0.5. Game over comes
        // between 4.9 and 5.1 s.
        Game.playerHealth = 0f;
        Run("wait 4.9");
        Assert.False(Game.shipIsActive);
        Assert.Equal("shipDeath", Find<SpriteRenderer>("PlayerShip(Clone)").sprite.name);
        Assert.Contains("made Explosion(Clone)", output);
        Assert.Matches(@"sound pitch gameMusic\d 0.5", output);
        Assert.Equal("002GamePlay", Scene);
        Run("wait 0.2");
        Assert.Equal("005GameOver", Scene);
    }

    [Fact]
    public void Boss_FallsDropsOneTacoAndAShotTacoLeavesAPowerUp()
    {
        // The boss is made at y 6, above the view's top edge at 5. Within 4 s it drops exactly one
        // taco and is destroyed.
        Load("002GamePlay", "wait 30.1");
        Assert.Contains("made bossDog(Clone) at (2.00, 6.00)", output);
        Run("wait 4");
        Assert.Equal(1, Count("made PlatinumTaco(Clone)"));
        Assert.Contains("sound played tacoDropSound", output);
        Assert.Contains("destroyed bossDog(Clone)", output);
        Load("002GamePlay", "wait 2.6");
        // A shot taco leaves one of the four power-ups and is gone itself.
        Put(Taco, Ship.x + 2f, Ship.y - 0.03f);
        Run("press Space;wait 0.1");
        Assert.Matches(@"made (Popsi|Italic|Sheep|Shield)\(Clone\)", output);
        Assert.True(GameObject.Find("PlatinumTaco(Clone)") == null);
    }

    [Fact]
    public void PowerUps_SpeedBulletClonesAndShield()
    {
        Load("002GamePlay", "wait 2.6");
        // Popsi raises the speed from 4 to 5 for less than 1.1 s.
        Put(PowerUp("Popsi"), Ship.x, Ship.y);
        Run("wait 0.1");
        Assert.Equal(5f, Game.shipSpeed);
        Run("wait 1");
        Assert.Equal(4f, Game.shipSpeed);
        // The Italic power-up, put ahead and shot, switches the ship to the italic bullet prefab.
        Put(PowerUp("Italic"), Ship.x + 2f, Ship.y - 0.03f);
        Run("press Space;wait 0.2");
        Assert.Same(Game.bulletPrefabs[1], Game.bulletPrefab);
        Put(PowerUp("Sheep"), Ship.x, Ship.y);
        Run("wait 0.1");
        Assert.True(GameObject.Find("CloneShip1(Clone)"));
        Put(PowerUp("Shield"), Ship.x, Ship.y);
        Run("wait 0.1");
        Assert.True(Game.shieldIsActive);
        Assert.True(Find<SpriteRenderer>("Shield").enabled);
        // The shield is off again within 10.1 s of pickup, and a second one turns it back on.
        Run("wait 10");
        Assert.False(Game.shieldIsActive);
        Put(PowerUp("Shield"), Ship.x, Ship.y);
        Run("wait 1");
        Assert.True(Game.shieldIsActive);
    }

    [Fact]
    public void Pause_StopsTimeAndSoundAndMusicKeysPickAndPauseTracks()
    {
        // Pausing sets time scale 0, pauses all sound and shows the pause canvas. Held arrows and
        // Space then neither move the ship nor fire, and JoystickButton7 resumes.
        Load("002GamePlay", "wait 2.6;press Escape");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.True(GameObject.Find("CanvasPause(Clone)"));
        var ship = Ship;
        Run("hold RightArrow;wait 1;release RightArrow;press Space");
        Assert.Equal(ship, Ship);
        Assert.DoesNotContain("made bullet", output);
        Run("press JoystickButton7");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.False(GameObject.Find("CanvasPause(Clone)"));
        // Key 3 plays gameMusic2, then m pauses it and a second m resumes it.
        Run("press 3;press m;press m");
        Assert.Contains("sound played gameMusic2", output);
        Assert.Contains("sound paused gameMusic2", output);
        Assert.Contains("sound resumed gameMusic2", output);
    }

    [Fact]
    public void Score_ShowsSixDigitsBringsTheCrowdAndEndsTheGame()
    {
        Load("002GamePlay", "wait 0.1");
        Assert.Equal("000000", Find<Text>("ScoreValue").text);
        // 900001 is shown with all six digits and brings the crowd; adding 100000 gives 1000001,
        // which moves the game to the ending.
        Game.AddToScore(900001);
        Run("wait 0.1");
        Assert.Equal("900001", Find<Text>("ScoreValue").text);
        Assert.Contains("sound played crowdNoise", output);
        Assert.True(GameObject.Find("CanvasCrowd(Clone)"));
        Game.AddToScore(100000);
        Run("wait 0.1");
        Assert.Equal("003EndGame", Scene);
    }

    [Fact]
    public void Ending_TypesEachLineThenMovesOn()
    {
        // No message box at 5.9 s, the bug's line by 8.4 s, and the time-shift line and next scene
        // by 45.6 s. With the cheat on, a 69.7 s run ends with the help line instead, back in
        // gameplay with the cheat cleared.
        Load("003EndGame", "wait 5.9");
        Assert.False(Find<Canvas>("CanvasMessageBox").enabled);
        Run("wait 2.5");
        Assert.StartsWith("WE ARE IN THE ENDGAME NOW", Find<Text>("Y2KBugText").text);
        Assert.InRange(GameObject.Find("EndGameShip").transform.position.y, -0.7f, -0.3f);
        Assert.InRange(GameObject.Find("Y2KBug").transform.position.y, 0.36f, 1.64f);
        Run("wait 37.2");
        Assert.Contains("PREPARE FOR TIME SHIFT", output);
        Assert.Equal("004ToBeContinued", Scene);
        StaticValues.cheatEnabled = true;
        Load("003EndGame", "wait 69.7");
        Assert.Contains("YOU HAD HELP", output);
        Assert.Equal("002GamePlay", Scene);
        Assert.False(StaticValues.cheatEnabled);
    }

    [Fact]
    public void ToBeContinued_ShowsTheEntriesAndThePowerUpsThenTheTitle()
    {
        Load("004ToBeContinued", "wait 1");
        Assert.False(GameObject.Find("SolidBackground"));
        Run("wait 79");
        Assert.True(Find<Canvas>("CanvasPowerups").enabled);
        // Counts printed text lines that set a non-empty string: all lines of that form minus the
        // empty ones, 15 within these 79 s.
        Assert.Equal(15, Count("text Text: \"") - Count("text Text: \"\""));
        Run("wait 17.1");
        // The thanks line and the title both come by 97.1 s.
        Assert.Contains("text Text: \"Thanks for playing\"", output);
        Assert.Equal("000Title", Scene);
    }

    [Fact]
    public void GameOver_ClearsTheCheatAndRestartsOrGoesToTheTitle()
    {
        StaticValues.cheatEnabled = true;
        Load("005GameOver", "wait 0.1");
        Assert.False(StaticValues.cheatEnabled);
        Run("press Space;wait 1.4");
        Assert.Contains("sound played startSound", output);
        Assert.Equal("002GamePlay", Scene);
        // Escape goes to the title, and clicking buttonGameOver there returns to game over without
        // printing any sound.
        Load("005GameOver", "press Escape");
        Assert.Equal("000Title", Scene);
        Run("click Buttons buttonGameOver");
        Assert.Equal("005GameOver", Scene);
        Assert.DoesNotContain("sound", output);
    }
}

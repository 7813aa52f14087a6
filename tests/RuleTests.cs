/*
 * Checks gameplay rules by loading a scene, driving it with scripted "press key;wait seconds"
 * strings, and then asserting on Game fields, UI text, scene objects and the logged output.
 * Settings such as StaticValues.difficultySetting and cheatEnabled are set before Load, so the
 * scene starts with them. Scores are read as six-digit, zero-padded text, so one thousand points
 * shows as "001000".
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules the jobs rest on.
public class RuleTests : Play
{
    [Fact]
    public void Difficulty_SetsShipAndEnemyValues_AndTheCheatStartsAhead()
    {
        // Each tuple is in the order asserted below: shipReducer, maxVelocity, floppyHP,
        // shipSpeed. For example, difficulty 1 expects 0.5, 8, 2 and 4.
        var expected = new[] { (1f, 6f, 1, 4f), (0.5f, 8f, 2, 4f), (0.001f, 12f, 3, 5f) };
        for (int difficulty = 0; difficulty < 3; difficulty++)
        {
            StaticValues.difficultySetting = difficulty;
            Load("002GamePlay", "wait 0.1");
            Assert.Equal(expected[difficulty], (Game.shipReducer, Game.maxVelocity, Game.floppyHP, Game.shipSpeed));
            Assert.Equal(Game.floppyHP, Game.discHP);
        }
        // The loop leaves difficultySetting at 2, so the cheat is checked on top of the hardest
        // setting.
        StaticValues.cheatEnabled = true;
        Load("002GamePlay", "wait 2.7");
        Assert.Equal("899000", Find<Text>("ScoreValue").text);
        Assert.Equal(4f + 3f + 1f, Game.shipSpeed);
        Assert.Same(Game.bulletPrefabs[1], Game.bulletPrefab);
        Assert.True(Game.shieldIsActive);
        Assert.True(GameObject.Find("CloneShip1(Clone)") && GameObject.Find("CloneShip2(Clone)"));
    }

    [Fact]
    public void EnemyHP_TakesAsManyBulletsAsTheDifficultySays()
    {
        StaticValues.difficultySetting = 2;
        Load("002GamePlay", "wait 2.6");
        // At difficulty 2, floppyHP is 3. The spawner sits in the ship's firing line, so two shots
        // leave it alive and the third removes it. Unity's bool conversion on the object turns
        // false once it is destroyed.
        var floppy = Put(Prefab("Floppy Spawner"), Ship.x + 3f, Ship.y - 0.03f);
        Run("press Space;wait 0.2;press Space;wait 0.2");
        Assert.True(floppy);
        Run("press Space;wait 0.2");
        Assert.False(floppy);
        Assert.Equal("001000", Find<Text>("ScoreValue").text);
    }

    [Fact]
    public void HealthBar_IsGreenFrom75YellowAbove25AndRedBelow()
    {
        Load("002GamePlay", "wait 0.1");
        // Both boundaries are tested from each side: 0.75 is still green, 0.74 is yellow, 0.26 is
        // yellow and 0.25 is already red.
        foreach (var (health, colour) in new[] { (0.75f, Color.green), (0.74f, Color.yellow), (0.26f, Color.yellow), (0.25f, Color.red) })
        {
            Game.playerHealth = health;
            // The short wait gives the health bar a frame to repaint after playerHealth changes.
            Run("wait 0.02");
            Assert.Equal(colour, Find<Image>("Fill").color);
        }
    }

    [Fact]
    public void Popsi_CountsThreeBoostsAtMostAndTakesEachBackAfterASecond()
    {
        Load("002GamePlay", "wait 2.6");
        // Four pickups give only three boosts, so speed ends at 7 rather than 8, and the score
        // then reads 001000.
        for (int i = 0; i < 4; i++)
        {
            Put(PowerUp("Popsi"), Ship.x, Ship.y);
            Run("wait 0.04");
        }
        Assert.Equal(7f, Game.shipSpeed);
        Assert.Equal("001000", Find<Text>("ScoreValue").text);
        // After 1.2 seconds every boost has been taken back and popsiCount is 0. A new pickup then
        // boosts from the base speed again.
        Run("wait 1.2");
        Assert.Equal((4f, 0), (Game.shipSpeed, Game.popsiCount));
        Put(PowerUp("Popsi"), Ship.x, Ship.y);
        Run("wait 0.1");
        Assert.Equal(5f, Game.shipSpeed);
    }

    [Fact]
    public void ShieldAndSheep_GivePointsWhenThereIsNoRoom()
    {
        Load("002GamePlay", "wait 2.6");
        // An active shield makes the Shield pickup score. With only secondClone set, the first
        // Sheep fills firstClone without points, and the next Sheep finds no free slot and scores.
        Game.shieldIsActive = true;
        Put(PowerUp("Shield"), Ship.x, Ship.y);
        Run("wait 0.1");
        Assert.Equal("001000", Find<Text>("ScoreValue").text);
        Game.secondClone = true;
        Put(PowerUp("Sheep"), Ship.x, Ship.y);
        Run("wait 0.1");
        Assert.True(Game.firstClone);
        Assert.Equal("001000", Find<Text>("ScoreValue").text);
        Put(PowerUp("Sheep"), Ship.x, Ship.y);
        Run("wait 0.1");
        Assert.Equal("002000", Find<Text>("ScoreValue").text);
    }

    [Fact]
    public void CloneShips_FollowFireLoseHealthAndGoWithTheShip()
    {
        Load("002GamePlay", "wait 2.6");
        Put(PowerUp("Sheep"), Ship.x, Ship.y);
        Run("wait 0.1;press Space");
        var clone = GameObject.Find("CloneShip1(Clone)");
        Assert.Equal(Ship.y - 0.64f, clone.transform.position.y, 2);
        // One Space press yields two bullets, one from the ship and one from the clone.
        Assert.Equal(2, Count("made bullet(Clone)"));
        for (int hit = 0; hit < 2; hit++)
        {
            Put(Prefab("Disc Spawner"), clone.transform.position.x, clone.transform.position.y);
            Run("wait 0.1");
        }
        Assert.True(clone);
        Put(PowerUp("Sheep"), Ship.x, Ship.y);
        Run("wait 0.1");
        Game.playerHealth = 0f;
        Run("wait 0.1");
        Assert.False(GameObject.Find("CloneShip1(Clone)") || GameObject.Find("CloneShip2(Clone)"));
        Assert.False(Game.firstClone || Game.secondClone);
    }

    [Fact]
    public void SecretCode_StartsAgainOnAWrongKey_AndTheEggCracksAtNineAndNineteen()
    {
        // The Q breaks the sequence, so the keys after it must not reveal the egg.
        Load("001Settings", "press UpArrow;press UpArrow;press DownArrow;press Q;press DownArrow;press LeftArrow;press RightArrow;"
            + "press LeftArrow;press RightArrow;press B;press A;wait 0.1");
        Assert.False(Find<SpriteRenderer>("EasterEgg").enabled);
        // Nine presses give egg1, and ten more, nineteen in all, give egg2.
        Run(SecretCode + Presses(9) + "wait 0.1");
        Assert.Equal("egg1", Find<SpriteRenderer>("EasterEgg").sprite.name);
        Run(Presses(10) + "wait 0.1");
        Assert.Equal("egg2", Find<SpriteRenderer>("EasterEgg").sprite.name);
        Assert.False(StaticValues.cheatEnabled);
    }

    [Fact]
    public void TextWriter_TypesALineThenErasesIt()
    {
        Load("003EndGame", "wait 6.6");
        // At this point only "we" shows; the rest of the line is already present but wrapped in a
        // fully transparent colour tag.
        Assert.StartsWith("we<color=#00000000> are", Find<Text>("Y2KBugText").text);
        Run("wait 5.8");
        Assert.Contains("sound played chitterReverse", output);
        Assert.Equal("<color=#00000000>we are in the endgame now</color>", Find<Text>("Y2KBugText").text);
    }

    [Fact]
    public void Bullets_PassThroughTheBossWhichGrowls()
    {
        Load("002GamePlay", "wait 2.6");
        var boss = Put(Find<BossSpawn>("BossSpawn").bossDog, Ship.x + 2.5f, Ship.y);
        Run("press Space;wait 0.1");
        Assert.Contains("sound played growlSound", output);
        // The bullet ending up past the boss's x shows that it was not stopped on contact.
        Assert.True(GameObject.Find("bullet(Clone)").transform.position.x > boss.transform.position.x);
    }
}

/*
 * Gives each test fresh shared state. xUnit calls the constructor once per test, and it resets the
 * static settings, pause flags, time scale, listener pause and random seed, then registers the
 * scenes again. Because this state is static, tests run one at a time. Load queues a scene that
 * Host loads while running the commands. Run points Host's printing at a new writer, so output
 * holds only the latest Run's lines.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the program does: the scenes of start/Scenes.cs, fed with the host's commands.
public abstract class Play
{
    protected string output = "";

    protected Play()
    {
        StaticValues.cheatEnabled = false;
        StaticValues.difficultySetting = 1;
        StaticValues.easterEgg = false;
        GameHandler.gameIsPaused = false;
        Time.timeScale = 1f;
        AudioListener.pause = false;
        // A fixed seed makes every use of Random repeat the same values on every run.
        Random.InitState(7);
        Scenes.Register();
    }

    protected void Load(string scene, string commands = "")
    {
        SceneManager.LoadScene(scene);
        Run(commands);
    }

    // Runs the commands, one a line, and keeps what they printed.
    protected void Run(string commands)
    {
        var printed = new StringWriter();
        Host.Out = printed;
        Host.Run(new StringReader(commands.Replace(";", "\n")));
        output = printed.ToString();
    }

    protected const string SecretCode = "press UpArrow;press UpArrow;press DownArrow;press DownArrow;press LeftArrow;press RightArrow;"
        + "press LeftArrow;press RightArrow;press B;press A;wait 0.1;";

    protected static string Presses(int count) => string.Concat(Enumerable.Repeat("press Space;", count));

    /// <summary>
    /// Escaping makes "(Clone)" and other signs match literally; only the latest Run's output is
    /// counted.
    /// </summary>
    protected int Count(string line) => Regex.Matches(output, Regex.Escape(line)).Count;

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static GameHandler Game => Find<GameHandler>("GameHandler");

    protected static Vector3 Ship => GameObject.Find("PlayerShip(Clone)").transform.position;

    // Puts a copy of one of the scene's prefabs at a point, as a spawner would.
    protected static GameObject Put(GameObject prefab, float x, float y) =>
        Object.Instantiate(prefab, new Vector3(x, y, 0f), Quaternion.identity);

    protected static GameObject Prefab(string spawner) => Find<RandomSpawner>(spawner).enemyPrefabs[0];

    protected static GameObject Taco => Find<BossSpawn>("BossSpawn").bossDog.GetComponent<BossDog>().platinumTacoPrefab;

    protected static GameObject PowerUp(string name) => Taco.GetComponent<PlatinumTaco>().powerupPrefabs.First(p => p.name == name);
}

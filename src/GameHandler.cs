/*
 * Runs one play session: Start picks a random music track, copies the difficulty and cheat choices
 * from StaticValues into tuning values, then starts LevelDisplay, which shows the level banner and
 * spawns the player ship 2.5 seconds later. Update mirrors the ScoreHandler total into gameScore
 * each frame and uses it to trigger the crowd once and then the end scene, and it also handles
 * pause and music keys. Enemies, bullets, pickups and the ship call the public methods to add
 * points, play sounds and spawn explosions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameHandler : MonoBehaviour
{

    /// <summary>
    /// Every track index used below must exist here, and Start indexes it at once, so an empty
    /// array throws.
    /// </summary>
    public AudioSource[] gameMusic;
    int musicIndex;
    public AudioSource bulletSound;
    public AudioSource italicSound;
    public AudioSource enemyExplosion;
    public AudioSource tacoDropSound;
    public GameObject canvasLevelPrefab;
    /// <summary>
    /// Static fields are shared by every GameHandler and survive scene loads, so pause state and
    /// settings carry over until reassigned.
    /// </summary>
    public static bool cheatEnabled;
    public static int difficultySetting;
    ScoreHandler scoreManager;
    public int gameScore;
    int endGameScore;
    public int enemyPoints;
    int crowdThreshold;
    public GameObject canvasCrowdPrefab;
    public AudioSource crowdNoise;
    bool crowdArrived;
    public GameObject canvasPausePrefab;
    GameObject canvasPauseInstance;
    public static bool gameIsPaused;
    Scene currentScene;
    public GameObject playerShip;
    public Vector3 shipStartPosition;
    public float shipSpeed;
    public bool shipIsActive;
    public Transform currentShipTransform;
    public float playerHealth;
    public float shipReducer;
    public float maxVelocity;
    SpriteRenderer shipSprite;
    public Sprite shipDeathSprite;
    public float bulletCoolDown;
    public float bulletForce;
    public GameObject bulletPrefab;
    public GameObject[] bulletPrefabs;
    /// <summary>
    /// Names end in "(Clone)" because Instantiate gives that suffix to copies of a prefab.
    /// </summary>
    public List<string> bulletNames = new List<string>
    {
        "bullet(Clone)",
        "bullet_italic(Clone)"
    };
    public AudioSource powerupSound;
    public int powerupPoints;
    public bool firstClone;
    public bool secondClone;
    public GameObject firstClonedShip;
    public GameObject secondClonedShip;
    public int popsiCount;
    public bool shieldIsActive;
    public int shieldCoolDown;
    public float aimguySpeed;
    public float homingDiscSpeed;
    public int aimguyHP;
    public int floppyHP;
    public int discHP;
    public GameObject explosionPrefab;
    public List<string> enemyNames = new List<string>
    {
        "Floppy(Clone)",
        "AIMGuy(Clone)",
        "HomingDisc(Clone)",
        "aolcd0(Clone)" ,
        "aolcd1(Clone)",
        "aolcd2(Clone)",
        "aolcd3(Clone)",
    };


    // Start is called before the first frame update
    void Start()
    {
        musicIndex = Random.Range(0, gameMusic.Length);
        gameMusic[musicIndex].Play();

        aimguySpeed = 2f;
        homingDiscSpeed = 5f;
        aimguyHP = 10;
        enemyPoints = 1000;
        playerHealth = 1f;
        // Only difficulties 0, 1 and 2 set shipReducer, maxVelocity, floppyHP and discHP; any
        // other value leaves them at their defaults.
        difficultySetting = StaticValues.difficultySetting;
        cheatEnabled = StaticValues.cheatEnabled;
        bulletPrefab = bulletPrefabs[0];
        popsiCount = 0;
        powerupPoints = 1000;
        shieldCoolDown = 10;
        bulletCoolDown = 0.2f;
        bulletForce = 20f;
        shipSpeed = 4f;
        shipStartPosition = new Vector3(-3.9f, -0.3f, 0f);
        scoreManager = GameObject.Find("ScoreValue").GetComponent<ScoreHandler>();
        crowdThreshold = 900000;
        endGameScore = 999999;
        SceneManager.GetActiveScene();

        if (cheatEnabled)
        {
            gameScore = 899000;
            // The clone coroutines wait until shipIsActive is true, so they do nothing before a
            // ship exists.
            StartCoroutine(CloneFirst());
            StartCoroutine(CloneSecond());
            shipSpeed += 3;
            popsiCount = 2;
            bulletPrefab = bulletPrefabs[1];
            shieldIsActive = true;
            shieldCoolDown = 30;
        }

        if (difficultySetting == 0)
        {
            shipReducer = 1;
            maxVelocity = 6f;
            floppyHP = 1;
            discHP = 1;
        }

        if (difficultySetting == 1)
        {
            shipReducer = 0.5f;
            maxVelocity = 8f;
            floppyHP = 2;
            discHP = 2;
        }
  
        if (difficultySetting == 2)
        {
            shipReducer = 0.001f;
            shipSpeed += 1;
            maxVelocity = 12;
            floppyHP = 3;
            discHP = 3;
        }
        
        StartCoroutine(LevelDisplay());
    }

    // Update is called once per frame
    void Update()
    {
        // ScoreHandler holds the real total; gameScore is overwritten from it each frame.
        gameScore = scoreManager.scoreValue;
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.JoystickButton7))
        {
            gameIsPaused = !gameIsPaused;
            PauseGame();
        }

        // Both checks are strict, and the crowd check wins, so a score of 1,000,000 reached in one
        // jump shows the crowd first and loads the end scene on the next frame.
        if (gameScore > crowdThreshold && !crowdArrived)
        {
            crowdConverges();
        }
        else if (gameScore > endGameScore)
        {
            SceneManager.LoadScene("003EndGame");
        }

        // Key "1" plays gameMusic[0] and key "2" plays gameMusic[1], up to the array length; keys
        // past nine never match a single key name.
        for (int i = 1; i <= gameMusic.Length; i++)
        {
            int j = i-1;
            if (Input.GetKeyDown(i.ToString()))
            {
                gameMusic[musicIndex].Stop();
                gameMusic[j].Play();
                musicIndex = j;
            }
        }

        if (Input.GetKeyDown("m"))
        {
            if (gameMusic[musicIndex].isPlaying)
            {
                gameMusic[musicIndex].Pause();
            }
            else
            {
                gameMusic[musicIndex].UnPause();
            }
        }

    }
    void PauseGame()
    {
        if (gameIsPaused)
        {
            // A time scale of zero also freezes WaitForSeconds coroutines, such as LevelDisplay
            // and PopsiCooldown, until the game resumes.
            Time.timeScale = 0f;
            canvasPauseInstance = Instantiate(canvasPausePrefab);
            AudioListener.pause = true;
        }
        else
        {
            Time.timeScale = 1f;
            Destroy(canvasPauseInstance);
            AudioListener.pause = false;
        }
    }
    void crowdConverges()
    {
        // This flips the flag to true, because Update calls this method only while it is false, so
        // the crowd appears once.
        crowdArrived = !crowdArrived;
        Instantiate(canvasCrowdPrefab);
        crowdNoise.Play();


    }

    IEnumerator LevelDisplay ()
    {
        Instantiate(canvasLevelPrefab);

        yield return new WaitForSeconds(2.5f);

        // The position is set on the prefab itself so the new copy spawns there.
        playerShip.transform.position = shipStartPosition;
        Instantiate(playerShip);


    }

    public void AddToScore(int points)
    {
        scoreManager.AddPoints(points);
    }

    public IEnumerator PopsiCooldown()
    {
        // After one second this removes one step of ship speed and one from popsiCount.
        yield return new WaitForSeconds(1f);
        shipSpeed--;
        popsiCount--;
    }

    public IEnumerator CloneFirst()
    {
        yield return new WaitUntil(() => shipIsActive == true);
        // Instantiate spawns the clone whatever the flag was, and the flag is toggled rather than
        // set.
        firstClone = !firstClone;
        Instantiate(firstClonedShip);
    }

    public IEnumerator CloneSecond()
    {
        yield return new WaitUntil(() => shipIsActive == true);
        secondClone = !secondClone;
        Instantiate(secondClonedShip);
    }

    public void EnemyDie(Vector2 position, bool fromBullet)
    {

        // Only kills made by bullets score; other deaths still explode.
        if (fromBullet) {
            AddToScore(enemyPoints);
        }
        enemyExplosion.Play();
        // The explosion prefab is moved before it is copied, as with the ship spawn.
        explosionPrefab.transform.position = position;
        Instantiate(explosionPrefab);
    }

    public void BulletShot(bool italic)
    {
        if (italic)
        {
            italicSound.Play();
        }
        else
        {
            bulletSound.Play();
        }
    }
    public void PlayPowerupSound()
    {
        powerupSound.Play();
    }

    public void ShipDeath()
    {
        // This finds the ship by its spawned-copy name, so it works only while that object exists.
        shipSprite = GameObject.Find("PlayerShip(Clone)").GetComponent<SpriteRenderer>();
        shipSprite.sprite = shipDeathSprite;
        explosionPrefab.transform.position = currentShipTransform.position;
        Instantiate(explosionPrefab);
        // Half pitch slows the current track and lowers it by an octave; nothing here restores it.
        gameMusic[musicIndex].pitch = 0.5f;
    }

    public void PlayTacoDropSound()
    {
        tacoDropSound.Play();
    }
}

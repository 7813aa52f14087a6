/*
 * A boss that sinks straight down at 3 units per second, drops one platinum taco at a randomly
 * chosen height, growls when a bullet named in GameHandler's list hits it, and removes itself once
 * off camera. Awake finds the GameHandler before any hit or drop uses it.
 */
using UnityEngine;

public class BossDog : MonoBehaviour
{
    GameHandler gameHandler;
    public GameObject platinumTacoPrefab;
    public AudioSource growlSound;

    Rigidbody2D rb;
    bool tacoDropped;
    Vector2 velocity;
    float speed;

    void Awake()
    {
        gameHandler = (GameObject.Find("GameHandler")).GetComponent<GameHandler>();
        rb = GetComponent<Rigidbody2D>();
    }

    void Start()
    {
        speed = 3f;
    }

    void FixedUpdate()
    {
        // Negative y speed, so the boss only moves down the screen.
        velocity = new Vector2(0f, speed * -1);
        rb.MovePosition(rb.position + velocity * Time.fixedDeltaTime);
    }

    void Update()
    {
        // The threshold is redrawn every frame between -4 and 0, so the drop height varies;
        // tacoDropped limits each boss to one drop.
        if ((rb.position.y < Random.Range(-4f, 0f)) && !tacoDropped)
        {
            TacoDropper();
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (gameHandler.bulletNames.Contains(collider.gameObject.name))
        {
            growlSound.Play();
        }
    }

    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }

    void TacoDropper()
    {
        gameHandler.PlayTacoDropSound();
        // The flag starts false, so this flip sets it true and blocks any further drop.
        tacoDropped = !tacoDropped;
        // Instantiate copies the prefab's transform, so setting the prefab's position first places
        // the new taco at the boss.
        platinumTacoPrefab.transform.position = transform.position;
        Instantiate(platinumTacoPrefab);
    }
}

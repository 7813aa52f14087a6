/*
 * Drifting target that is pushed left when it spawns and removed once off camera; when a bullet
 * hits it, it spawns one randomly chosen powerup where it was.
 */
using UnityEngine;

public class PlatinumTaco : MonoBehaviour
{

    GameHandler gameHandler;

    public GameObject[] powerupPrefabs;

    GameObject powerup;

    int randPowerup;

    Rigidbody2D rb;

    Vector2 force;

    private void Awake()
    {
        gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();

        rb = GetComponent<Rigidbody2D>();
    }

    void Start()
    {
        // The powerup is picked at spawn, an index from 0 to Length - 1.
        randPowerup = Random.Range(0, powerupPrefabs.Length);

        force = new Vector2(-15, -0.2f);

        rb.AddForce(force);
    }

    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (gameHandler.bulletNames.Contains(collider.gameObject.name))
        {
            PowerupDropper();

            Destroy(gameObject);
        }
    }

    void PowerupDropper()
    {
        powerup = powerupPrefabs[randPowerup];

        // Instantiate without a position copies the prefab's transform, so the position is set
        // first to place the copy at the taco.
        powerup.transform.position = transform.position;

        Instantiate(powerup);
    }


}

/*
 * Fires bullets from the ship: when the game is unpaused, the ship is active and no cooldown is
 * pending, a Fire1 or Space press, or exactly one live touch, spawns GameHandler's current bullet
 * prefab ahead of the ship with an impulse. Further shots are then blocked for bulletCoolDown
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shooting : MonoBehaviour
{

    GameHandler gameHandler;

    public GameObject bulletPrefab;   

    public float bulletForce;

    bool wait;

    float waitTime;

    private void Awake()
    {
        gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();
    }

    void Start()
    {
        waitTime = gameHandler.bulletCoolDown;

        bulletForce = gameHandler.bulletForce;
    }

    void Update()
    {
        var touches = 0;

        foreach (var touch in Input.touches)
        {
            // Ended and canceled touches are not counted, so lifting a finger does not fire, and
            // two fingers held together do not fire either.
            if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
            {
                touches++;
            }
        }
        
        if (!GameHandler.gameIsPaused)
        {
            if (gameHandler.shipIsActive && !wait)
            {
                if (Input.GetButtonDown("Fire1") || Input.GetKeyDown(KeyCode.Space) || touches == 1)
                {
                    Shoot();
                    StartCoroutine(CoolDown());
                }
            }
        }
    }

    void Shoot()
    {
        bulletPrefab = gameHandler.bulletPrefab;

        // wait is toggled here and toggled back in CoolDown, so each Shoot must be paired with
        // exactly one CoolDown to re-enable firing.
        wait = !wait;
        Vector3 newPosition = new Vector3(transform.position.x + 1.1f, transform.position.y - 0.03f, transform.position.z);
        GameObject bullet = Instantiate(bulletPrefab, newPosition, transform.rotation);
        Rigidbody2D rb = bullet.GetComponent<Rigidbody2D>();
        rb.AddForce(transform.right * bulletForce, ForceMode2D.Impulse);
    }

    IEnumerator CoolDown()
    {
        yield return new WaitForSeconds(waitTime);
        wait = !wait;
    }
}

/*
 * Pickup that toggles the player's bullet type: its first contact with a bullet or the player ship
 * plays the powerup sound, swaps GameHandler.bulletPrefab between the first two prefabs and
 * destroys the pickup a tenth of a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Italic : MonoBehaviour
{
    GameHandler gameHandler;

    bool wasHit;

    void Start()
    {
        gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // wasHit stops a second contact during the 0.1 s delay from toggling the bullet back.
        if (!wasHit)
        {
            if (gameHandler.bulletNames.Contains(collider.gameObject.name) || collider.gameObject.name == "PlayerShip(Clone)")
            {
                wasHit = !wasHit;

                gameHandler.PlayPowerupSound();

                SwitchBullet();

                StartCoroutine(waiter());
            }
        }
    }    

    IEnumerator waiter()
    {
        yield return new WaitForSeconds(0.1f);

        Destroy(gameObject);
    }

    void SwitchBullet()
    {
        if (gameHandler.bulletPrefab == gameHandler.bulletPrefabs[0])
        {
            gameHandler.bulletPrefab = gameHandler.bulletPrefabs[1];
        }

        else
        {
            gameHandler.bulletPrefab = gameHandler.bulletPrefabs[0];
        }
    }
}

/*
 * Speed pickup: its first contact with a bullet or the player ship plays the powerup sound and,
 * while popsiCount is under three, raises GameHandler.shipSpeed by 1 and starts
 * GameHandler.PopsiCooldown; otherwise it awards powerupPoints. The pickup is destroyed 0.1 s
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Popsi : MonoBehaviour
{
    GameHandler gameHandler;

    float baseShipSpeed;

    int powerupPoints;

    bool wasHit;

    private void Awake()
    {
        gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();
    }

    void Start()
    {
        powerupPoints = gameHandler.powerupPoints;
    }

    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (!wasHit)
        {
            if (gameHandler.bulletNames.Contains(collider.gameObject.name) || collider.gameObject.name == "PlayerShip(Clone)")
            {
                wasHit = !wasHit;

                gameHandler.PlayPowerupSound();

                // Three pickups can stack, for a total of +3 speed; a fourth gives points instead.
                if (gameHandler.popsiCount < 3)
                {
                    gameHandler.shipSpeed += 1;

                    gameHandler.popsiCount += 1;

                    // The coroutine runs on GameHandler, so it keeps going after this pickup is
                    // destroyed.
                    gameHandler.StartCoroutine(gameHandler.PopsiCooldown());
                }

                else
                {
                    gameHandler.AddToScore(powerupPoints);
                }

                StartCoroutine(waiter());
            }
        }
    }

    IEnumerator waiter()
    {
        yield return new WaitForSeconds(0.1f);

        Destroy(gameObject);
    }
}

/*
 * Tracks player damage through GameHandler: each enemy contact while the shield is off costs 0.1
 * health, and zero health with the ship still active starts a death sequence that loads the
 * game-over scene five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerHealth : MonoBehaviour
{

    GameHandler gameHandler;

    public AudioSource audioExplosion;

    public AudioSource shipHit; 

    void Start()
    {
        gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();

        
    }

    void Update()
    {
      if(gameHandler.playerHealth <= 0 && gameHandler.shipIsActive)
        {
            StartCoroutine(waiter());
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {      
            if (!gameHandler.shieldIsActive && gameHandler.enemyNames.Contains(collider.gameObject.name))
            {
                shipHit.Play();

                gameHandler.playerHealth -= 0.1f;
            }       
    }

    IEnumerator waiter()
    {
        
        // Clearing shipIsActive first keeps Update from starting this coroutine again on the next
        // frame.
        gameHandler.shipIsActive = false;

        audioExplosion.Play();
        
        gameHandler.ShipDeath();

        yield return new WaitForSeconds(5f);

        SceneManager.LoadScene("005GameOver");
    }
}

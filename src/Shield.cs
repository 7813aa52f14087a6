/*
 * A power-up that reacts to its first hit by a listed bullet or by the player ship. It turns on
 * GameHandler.shieldIsActive, or awards powerupPoints if a shield is already active, then destroys
 * itself 0.1 seconds later. The GameHandler lookup is in Awake so that it is set before Start
 * reads powerupPoints.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Shield : MonoBehaviour
{
    private GameHandler gameHandler;
    private int powerupPoints;
    bool wasHit = false;
    void Awake()
    {
        gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();
    }
    void Start()
    {
        powerupPoints = gameHandler.powerupPoints;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (!wasHit){
            if (gameHandler.bulletNames.Contains(collider.gameObject.name) || collider.gameObject.name == "PlayerShip(Clone)")
            {
                // Nothing in this class sets it back to false, so only the first contact counts.
                wasHit = !wasHit;
                gameHandler.PlayPowerupSound();
                if (!gameHandler.shieldIsActive) {
                    gameHandler.shieldIsActive = true;
                }else{
                gameHandler.AddToScore(powerupPoints); }
                StartCoroutine(waiter());
            }
        }
    }
    private IEnumerator waiter()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
    }

}

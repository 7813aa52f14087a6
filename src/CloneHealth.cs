/*
 * Gives a clone ship 1.0 health and takes 0.4 per enemy contact; on death or loss of the player
 * ship it plays the explosion, clears its GameHandler slot flag and destroys itself.
 */
using UnityEngine;

public class CloneHealth : MonoBehaviour
{

    GameHandler gameHandler;

    public AudioSource audioExplosion;

    public AudioSource shipHit;

    float cloneHealth;

    string myName;

    void Start()
    {
        gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();

        myName = gameObject.name;

        cloneHealth = 1f;   

    }

    void Update()
    {
        // The check is strictly below zero, so health goes 1.0, 0.6, about 0.2, then about -0.2,
        // and only the third hit kills.
        if (cloneHealth < 0f || !gameHandler.shipIsActive)
        {
            audioExplosion.Play();

            if(myName == "CloneShip1(Clone)")
            {
                gameHandler.firstClone = false;

            }

            if (myName == "CloneShip2(Clone)")
            {
                gameHandler.secondClone = false;

            }

            Destroy(gameObject);


        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (gameHandler.enemyNames.Contains(collider.gameObject.name))
        {
            shipHit.Play();

            cloneHealth -= 0.4f;
        }
            
    }

    
}

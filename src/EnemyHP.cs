/*
 * Tracks an enemy's hit points, set at start from GameHandler by the clone's name; any name other
 * than the AIM guy or floppy clone gets the disc value. Each bullet hit costs one point, and the
 * last one kills through EnemyDie with true. Touching the player's ship kills at once with false.
 * Without a GameHandler object, no damage is taken.
 */
using UnityEngine;

public class EnemyHP : MonoBehaviour
{
    GameHandler gameHandler;
    int hitPoints;

    void Start()
    {
        if (GameObject.Find("GameHandler"))
        {
            gameHandler = (GameObject.Find("GameHandler")).GetComponent<GameHandler>();
            if (gameObject.name == "AIMGuy(Clone)")
            {
                hitPoints = gameHandler.aimguyHP;
            }
            else if (gameObject.name == "Floppy(Clone)")
            {
                hitPoints = gameHandler.floppyHP;
            }
            else
            {
                hitPoints = gameHandler.discHP;
            }
        }
        
    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (GameObject.Find("GameHandler"))
        {
            if (gameHandler.bulletNames.Contains(collider.gameObject.name))
            {
                // With 3 points, the first two hits bring it to 1 and the third destroys it. A
                // value of 0 or less dies on the first hit.
                if (hitPoints > 1)
                {
                    hitPoints--;
                }
                else
                {
                    gameHandler.EnemyDie(transform.position, true);
                    Destroy(gameObject);
                }
            }
            else if (collider.gameObject.name == "PlayerShip(Clone)")
            {
                gameHandler.EnemyDie(transform.position, false);
                Destroy(gameObject);
            }
            
            
        }
        
        
    }
}

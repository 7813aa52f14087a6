/*
 * A power-up that reacts to its first hit by a bullet named in GameHandler.bulletNames or by the
 * player ship. It plays the power-up sound and starts CloneFirst, or CloneSecond if the first
 * clone exists. If both clone flags are set at the check, it awards powerupPoints. It destroys
 * itself 0.1 seconds after the hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sheep : MonoBehaviour
{
    private GameHandler gameHandler;
    public GameObject firstClonedShip;
    public GameObject secondClonedShip;
    private int powerupPoints;
    /// <summary>
    /// Becomes true on the first qualifying hit, so further trigger contacts in the 0.1 seconds
    /// before destruction are ignored.
    /// </summary>
    bool wasHit = false;
    // Start is called before the first frame update
    void Start()
    {
        gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();
        powerupPoints = gameHandler.powerupPoints;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (!wasHit){
            // "(Clone)" is the suffix Unity adds to the names of instantiated objects.
            if (gameHandler.bulletNames.Contains(collider.gameObject.name) || collider.gameObject.name == "PlayerShip(Clone)")
            {
                wasHit = !wasHit;
                gameHandler.PlayPowerupSound();
                if (!gameHandler.firstClone){
                    StartCoroutine(gameHandler.CloneFirst());
                }
                else if (!gameHandler.secondClone){
                    StartCoroutine(gameHandler.CloneSecond());
                }
                if (gameHandler.firstClone && gameHandler.secondClone){
                    gameHandler.AddToScore(powerupPoints);
                }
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

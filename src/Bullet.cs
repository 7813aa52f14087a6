/*
 * Projectile that reports its firing to the shared GameHandler, passing true only for the italic
 * variant, then destroys itself after four seconds, once past x 5.6, or on touching any collider
 * except the boss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bullet : MonoBehaviour
{

    GameHandler gameHandler;

    int enemyPoints;

    void Start()
    {
        gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();

        enemyPoints = gameHandler.enemyPoints;

        gameHandler.BulletShot(gameObject.name == "bullet_italic(Clone)");

        StartCoroutine(waiter());
    }

    void Update()
    {
        if (gameObject.transform.position.x > 5.6f)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.name != "bossDog(Clone)")
        {
            Destroy(gameObject);
        }
    }

    IEnumerator waiter()
    {
        yield return new WaitForSeconds(4f);
        Destroy(gameObject);
    }

}

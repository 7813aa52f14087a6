/*
 * A disc that slides straight toward the player's ship every physics step at GameHandler's homing
 * speed. The speed is read fresh each step, so changes take effect at once. It stays put while
 * there is no ship.
 */
using UnityEngine;

public class EnemyHoming : MonoBehaviour
{
    GameHandler gameHandler;

    Rigidbody2D rb;
    float speed;
    Vector2 targetPosition;

    void Start()
    {
        gameHandler = (GameObject.Find("GameHandler")).GetComponent<GameHandler>();
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        speed = gameHandler.homingDiscSpeed * Time.fixedDeltaTime;
        if (gameHandler.currentShipTransform != null) 
        {
            targetPosition = gameHandler.currentShipTransform.position;
            // MoveTowards stops at the target instead of passing it, so the disc never overshoots
            // the ship.
            rb.position = Vector2.MoveTowards(rb.position, targetPosition, speed);
        }
        
    }
}

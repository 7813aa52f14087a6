/*
 * Moves the player ship with forces. Each frame while the ship is active and the game unpaused,
 * keyboard axes or the first touch set a thrust scaled by GameHandler.shipSpeed. The position is
 * then clamped to the play area, velocity is zeroed at the edges and capped, and with no key held
 * a braking force is applied. Start registers the ship's transform in GameHandler, for clones to
 * follow, and marks the ship active.
 */
using UnityEngine;

public class ShipController : MonoBehaviour
{

    GameHandler gameHandler;

    Vector3 shipStartPosition;
    Vector3 shipOffScreen;

    public Vector2 noVelocity = new Vector2(0f, 0f);
    Rigidbody2D rb;
    
    public float maxVelocity;
    float speed;

    public float reducer;
    
    private void Awake()
    {
        gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();

        rb = GetComponent<Rigidbody2D>();
    }

    void Start()
    {
        gameHandler.shipIsActive = true;

        shipStartPosition = gameHandler.shipStartPosition;

        maxVelocity = gameHandler.maxVelocity;

        reducer = gameHandler.shipReducer;

        gameHandler.currentShipTransform = transform;
    }

    void Update()
    {
        if (gameHandler.shipIsActive && !GameHandler.gameIsPaused)
        {
            speed = gameHandler.shipSpeed;

            float horizontalMove = Input.GetAxis("Horizontal");

            float verticalMove = Input.GetAxis("Vertical");
 
            if(Input.touchCount > 0)
            {
                // With a touch, the axes are replaced by the touch's world coordinates, so thrust
                // scales with distance from the world origin rather than from the ship; for
                // example, a touch at x 3 pushes right with 3 × speed.
                Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

                horizontalMove = touchPosition.x;

                verticalMove = touchPosition.y;
            }

            ThrustX(horizontalMove * speed);

            ThrustY(verticalMove * speed);

            rb.position = new Vector3(Mathf.Clamp(transform.position.x, -7f, 7f), Mathf.Clamp(transform.position.y, -3.5f, 3.5f), transform.position.z);

            // These checks sit just inside the clamp limits, so a ship held at an edge loses all
            // its velocity, not only the outward part.
            if (transform.position.x > 6.99f && rb.velocity != noVelocity)
            {
                rb.velocity = noVelocity;
            }

            else if (transform.position.x < -6.99f && rb.velocity != noVelocity)
            {
                rb.velocity = noVelocity;
            }

            if (transform.position.y > 3.49f && rb.velocity != noVelocity)
            {
                rb.velocity = noVelocity;
            }

            else if (transform.position.y < -3.49f && rb.velocity != noVelocity)
            {
                rb.velocity = noVelocity;
            }

            ClampVelocity();

            // Braking happens only when no key or mouse button is held, not only when the movement
            // keys are released.
            if (!Input.anyKey)
            {
                ReduceVelocity(reducer);
            }
            
        }

        else
        {
            // When the ship is inactive or the game is paused, the ship is held still.
            rb.velocity = noVelocity;
        }

    }

    void ClampVelocity()
    {
        float xVelocity = Mathf.Clamp(rb.velocity.x, -maxVelocity, maxVelocity);

        float yVelocity = Mathf.Clamp(rb.velocity.y, -maxVelocity, maxVelocity);

        rb.velocity = new Vector2(xVelocity, yVelocity);
    }

    void ReduceVelocity(float amount)
    {
        float currentVelocityX = rb.velocity.x;

        float currentVelocityY = rb.velocity.y;      

        // Each moving axis gets a force of size amount against its direction; at rest, a small
        // random vertical push between -0.3 and 0.2 is applied instead.
        if (rb.velocity != noVelocity)
        {
            if (currentVelocityX > 0)
            {
                ThrustX(-amount);
            }

            if (currentVelocityX < 0)
            {
                ThrustX(amount);
            }

            if (currentVelocityY > 0)
            {
                ThrustY(-amount);
            }

            if (currentVelocityY < 0)
            {
                ThrustY(amount);
            }
        }

        else
        {
            ThrustY(Random.Range(-0.3f, 0.2f));
        }

       
    }

    void ThrustX(float amount)
    {
        Vector2 addedForce = transform.right * amount;
        rb.AddForce(addedForce);
    }

    void ThrustY(float amount)
    {
        Vector2 addedForce = transform.up * amount;
        rb.AddForce(addedForce);
    }
}

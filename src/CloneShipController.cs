/*
 * Keeps a clone ship beside the player: every physics step it reads the player's position from
 * GameHandler.currentShipTransform, picks an offset by the clone's object name and writes the
 * result straight to the Rigidbody2D.
 */
using UnityEngine;

public class CloneShipController : MonoBehaviour
{
    GameHandler gameHandler;

    float PlayerShipX;

    float PlayerShipY;

    GameObject playerShip;

    Vector2 myPosition;

    Rigidbody2D rb;

    string myName;

    private void Awake()
    {
        gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();

        rb = GetComponent<Rigidbody2D>();
    }

    void Start()
    {
        myName = gameObject.name;
    }

    void FixedUpdate()
    {
        PlayerShipX = gameHandler.currentShipTransform.position.x;

        PlayerShipY = gameHandler.currentShipTransform.position.y;

        // Any other name leaves myPosition at its default (0, 0), so such a clone sits at the
        // origin.
        if(myName == "CloneShip1(Clone)")
        {
            FirstClonePosition(PlayerShipX, PlayerShipY);

        }

        if (myName == "CloneShip2(Clone)")
        {
            SecondClonePosition(PlayerShipX, PlayerShipY);

        }

        rb.position = myPosition;
    }

    void FirstClonePosition(float posX, float posY)
    {
         // A player at (1, 0) puts this clone at (1.3, -0.64), below it; the second clone mirrors
         // this above.
         myPosition = new Vector2(posX + 0.3f, posY - 0.64f);
    }

    void SecondClonePosition(float posX, float posY)
    {
         myPosition = new Vector2(posX + 0.3f, posY + 0.64f);
    }
  

}

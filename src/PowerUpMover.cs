/*
 * Pushes the object once at start with a force of (-15, 0.2), almost straight left; Awake fetches
 * the Rigidbody2D first.
 */
using UnityEngine;

public class PowerUpMover : MonoBehaviour
{
    private Rigidbody2D rb;
    private Vector2 force;
    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    private void Start()
    {
        force = new Vector2(-15, 0.2f);
        rb.AddForce(force);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}

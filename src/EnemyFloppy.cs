/*
 * A floppy enemy pushed once at start, leftward with a force between 30 and 90 units and slightly
 * downward. Physics carries it afterward, and it is removed off camera.
 */
using UnityEngine;

public class EnemyFloppy : MonoBehaviour
{
    public Rigidbody2D rb;
    float thrust;
    Vector3 force;

    Vector2 targetPosition;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        thrust = Random.Range(10f, 30f);
        force = new Vector3(-3f * thrust, -1f, 0f);
        targetPosition = new Vector2(-3f * thrust, transform.position.y);
        rb.AddForce(force);
    }

    void Update()
    {
    }

    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}

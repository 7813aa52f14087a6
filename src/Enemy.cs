/*
 * A disc pushed left once at start with a random force between 45 and 150 units. Physics carries
 * it afterward, and it is removed when off camera.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    Rigidbody2D rb;
    float thrust;
    Vector3 force;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        thrust = Random.Range(15f, 50f);
        force = new Vector3(-3f * thrust, 0f, 0f);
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

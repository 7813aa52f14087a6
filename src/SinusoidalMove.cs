/*
 * Moves an object back and forth between x -7 and 7 while bobbing on a sine wave. A base position
 * advances along the object's right axis, and the sine offset is added to it fresh each frame, so
 * the wave never builds up. The x scale flips to face the direction of travel.
 */
using UnityEngine;

public class SinusoidalMove : MonoBehaviour
{
    Vector3 pos;
    Vector3 localScale;
    float moveSpeed = 10f;
    float frequency = 20f;   
    float magnitude = 0.5f; 

    bool facingRight = true;

    void Start()
    {
        // The italic bullet keeps the fixed speed 10, frequency 20 and magnitude 0.5, while every
        // other object gets random values.
        if (gameObject.name != "bullet_italic(Clone)")
        {
            moveSpeed = Random.Range(1f, 4f);
            frequency = Random.Range(8f, 20f);
            magnitude = Random.Range(0.5f, 1.5f);
        }
        pos = transform.position;
        localScale = transform.localScale;
    }

    void Update()
    {
        CheckWhereToFace();

        if (facingRight)
            MoveRight();
        else
            MoveLeft();
    }

    void CheckWhereToFace()
    {
        // Direction only changes past the bounds, and it is judged on the base position without
        // the wave.
        if (pos.x < -7f)
            facingRight = true;
        else if (pos.x > 7f)
            facingRight = false;

        // The scale flips only when its sign disagrees with the travel direction, so it does not
        // flip every frame.
        if (((facingRight) && (localScale.x < 0)) || ((!facingRight) && (localScale.x > 0)))
            localScale.x *= -1;

        transform.localScale = localScale;
    }


    void MoveRight()
    {
        pos += transform.right * Time.deltaTime * moveSpeed;
        // For example, with magnitude 0.5 the object swings up to 0.5 units above and below its
        // base line.
        transform.position = pos + transform.up * Mathf.Sin(Time.time * frequency) * magnitude;
    }

    void MoveLeft()
    {
        pos -= transform.right * Time.deltaTime * moveSpeed;
        transform.position = pos + transform.up * Mathf.Sin(Time.time * frequency) * magnitude;
    }

}

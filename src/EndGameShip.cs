/*
 * Bobs the ship vertically on a cosine of time, with y between -0.7 and -0.3.
 */
using UnityEngine;

public class EndGameShip : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        float hover = 0.2f * Mathf.Cos(Time.time) - 0.5f;

        transform.position = new Vector2(transform.position.x, hover);

    }

}

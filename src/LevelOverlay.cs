/*
 * Removes the overlay object five seconds after it starts, through a coroutine; Update does
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelOverlay : MonoBehaviour
{

   
    void Start()
    {
        StartCoroutine(waiter());
    }

    void Update()
    {
        
    }

    IEnumerator waiter()
    {
        yield return new WaitForSeconds(5f); 
        Destroy(gameObject);
    }

}

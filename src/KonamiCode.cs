using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KonamiCode : MonoBehaviour
{
    private const float WaitTime = 0.5f;

    private KeyCode[] keys =
        {
            KeyCode.UpArrow, KeyCode.UpArrow,
            KeyCode.DownArrow, KeyCode.DownArrow,
            KeyCode.LeftArrow, KeyCode.RightArrow,
            KeyCode.LeftArrow, KeyCode.RightArrow,
            KeyCode.B, KeyCode.A
        };

    public bool success;

    /// <summary>
    /// Runs as a coroutine for the life of the component and checks input once per frame.
    /// </summary>
    IEnumerator Start()
    {
        float timer = 0f;
        int index = 0;
        while (true)
        {
            // Only the next expected key counts. Any other key press falls through to the reset
            // below.
            if (Input.GetKeyDown(keys[index]))
            {
                // Success stays true after a full sequence, and the index restarts so the sequence
                // can be entered again.
                if (++index == keys.Length)
                {
                    this.success = true;
                    timer = 0f;
                    index = 0;
                }
                else // waits for the next key in the sequence
                    timer = WaitTime;
            }
            else if (Input.anyKeyDown)  // if incorrect key
            {
                timer = 0f; index = 0;  // resets the timer and index
            }
            // The first key has no time limit because the timer is zero while waiting for it.
            if (timer > 0f)       // if waiting for a key press ...
            {
                timer -= Time.deltaTime;
                if (timer <= 0f)    // ... and time runs out, ...
                {
                    timer = 0f; index = 0;  // ... resets the timer and index
                }
            }
            yield return null;
        }
    }
}

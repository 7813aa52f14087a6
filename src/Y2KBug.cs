using UnityEngine;

public class Y2KBug : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Both axes use the same sine, so it bobs along a diagonal: x from 6.4 to 6.6, y from 0.36
        // to 1.64.
        float x = 0.1f * Mathf.Sin(Time.time) + 6.5f;
        float y = 0.64f * Mathf.Sin(Time.time) + 1f;
        transform.position = new Vector2(x, y);
    }
}

using UnityEngine;

public class GameOver : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Clears the cheat so the next run starts with it off.
        StaticValues.cheatEnabled = false;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Holds static values that outlive any single instance. Each frame it shows or hides the
 * CanvasCheat canvas to match cheatEnabled.
 */
using UnityEngine;

public class StaticValues : MonoBehaviour
{
    public static bool cheatEnabled;
    public static int difficultySetting = 1;
    public static Canvas cheatTextCanvas;
    public static bool easterEgg;

    void Start()
    {
     // Without this check, scenes with no CanvasCheat leave the canvas null, and Update skips it.
     if (GameObject.Find("CanvasCheat")){
        cheatTextCanvas = GameObject.Find("CanvasCheat").GetComponent<Canvas>();
     }
    }

    // Update is called once per frame
    void Update()
    {
     if (cheatTextCanvas != null){
     cheatTextCanvas.enabled = cheatEnabled;
     }
    }
}

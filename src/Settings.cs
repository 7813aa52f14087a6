/*
 * Keeps the difficulty dropdown and StaticValues.difficultySetting in step. Start loads the stored
 * value into the dropdown, and every frame after that copies the dropdown back. Once KonamiCode
 * reports success, the easter egg sprite is enabled whenever eggEnabled is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    private Dropdown dropdown;
    private KonamiCode code;
    private EasterEgg easterEgg;

    void Start()
    {
        dropdown = GameObject.Find("Dropdown").GetComponent<Dropdown>();
        code = GameObject.Find("GameHandler").GetComponent<KonamiCode>();
        easterEgg = GameObject.Find("EasterEgg").GetComponent<EasterEgg>();
        dropdown.value = StaticValues.difficultySetting;
    }

    // Update is called once per frame
    void Update()
    {
        StaticValues.difficultySetting = dropdown.value;

        if( code.success ) {
            if(!easterEgg.eggEnabled) {
                easterEgg.EnableSprite();
            }
        }
    }
}

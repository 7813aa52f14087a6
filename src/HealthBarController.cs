/*
 * Mirrors GameHandler.playerHealth on this Slider every frame and recolours the fill image, found
 * by the name "Fill", by health percentage.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBarController : MonoBehaviour
{

    GameHandler gameHandler;

    Slider healthBar;

    float maxHealth;

    float healthPercent;

    Image healthBarFill;

    private void Awake()
    {
        gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();

        healthBar = GetComponent<Slider>();

        healthBarFill = GameObject.Find("Fill").GetComponent<Image>();

        maxHealth = gameHandler.playerHealth;

    }

    void Update()
    {
        healthBar.value = gameHandler.playerHealth;

        // Health is treated as a 0-to-1 fraction, so 0.8 becomes 80.
        healthPercent = gameHandler.playerHealth * 100;

        HealthBarColorChange(healthPercent);
    }

    private void HealthBarColorChange(float percent)
    {
        // The thresholds are 75 and above for green, above 25 for yellow, and 25 or less for red;
        // for example, health 0.3 gives 30, which is yellow.
        if (percent >= 75)
        {
            healthBarFill.color = Color.green;
        }
        else if (percent <= 75 && percent > 25)
        {
            healthBarFill.color = Color.yellow;
        }
        else
        {
            healthBarFill.color = Color.red;
        }
    }

}

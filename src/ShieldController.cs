using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShieldController : MonoBehaviour
{
    private GameHandler gameHandler;
    private SpriteRenderer spriteRenderer;
    private bool coolingDown;
    // Start is called before the first frame update
    void Start()
    {
        gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Sprite visibility follows shieldIsActive every frame.
        if (gameHandler.shieldIsActive){
            // One countdown a shield, so an old one cannot clear the next shield.
            if (!coolingDown) { StartCoroutine(ShieldCoolDown(gameHandler.shieldCoolDown)); }
            spriteRenderer.enabled = true;
        }else{
           spriteRenderer.enabled = false;
        }
    }

    /// <summary>
    /// Clears the shield flag after the given seconds. The sprite hides on the next Update.
    /// </summary>
    private IEnumerator ShieldCoolDown(int seconds)
{
    {
        coolingDown = true;
        yield return new WaitForSeconds(seconds);
        gameHandler.shieldIsActive = false;
        coolingDown = false;
    }

}


}

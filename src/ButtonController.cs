/*
 * Drives menu navigation from keyboard or controller, chosen by the active scene's name read once
 * at start. On the title screen the player can start or open settings. On settings either key
 * returns to the title unless the easter egg is running. On game over the player can restart or
 * return to the title. Starting plays a sound, enables the ship's animator and loads gameplay 1.3
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonController : MonoBehaviour
{
    public AudioSource startSound;
    public AudioSource selectSound;
    Animator kazooAnimator;

    Scene currentScene;
    string sceneName;

    void Start()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        sceneName = currentScene.name;
        // The animator is only set when an object named Kazoo Ship exists at start.
        if (GameObject.Find("Kazoo Ship"))
        {
            kazooAnimator = (GameObject.Find("Kazoo Ship")).GetComponent<Animator>();
        }
        
    }

    void Update()
    {
        // Scenes not listed here take no key input from this handler.
        switch (sceneName)
        {
            case "000Title":
                if (Input.GetKeyDown(KeyCode.JoystickButton7) || Input.GetKeyDown(KeyCode.Space))
                {
                    buttonStart();
                }
                if (Input.GetKeyDown(KeyCode.JoystickButton6) || Input.GetKeyDown(KeyCode.Escape))
                {
                    buttonSettings();
                }
                break;
            case "001Settings":
                // While the easter egg is active on the settings screen, key presses are left to
                // it instead of leaving the scene.
                if (StaticValues.easterEgg == false)
                {
                    if (Input.GetKeyDown(KeyCode.JoystickButton7) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.JoystickButton6) || Input.GetKeyDown(KeyCode.Escape))
                    {
                        buttonMainMenu();
                    }
                }
                break;
            case "005GameOver":
                if (Input.GetKeyDown(KeyCode.JoystickButton7) || Input.GetKeyDown(KeyCode.Space))
                {
                    buttonStart();
                }
                if (Input.GetKeyDown(KeyCode.JoystickButton6) || Input.GetKeyDown(KeyCode.Escape))
                {
                    buttonMainMenu();
                }
                break;
        }
        
    }

    public void buttonStart()
    {
        startSound.Play();
        kazooAnimator.enabled = true;
        StartCoroutine(waiter());
    }
    public void buttonSettings()
    {
        selectSound.Play();
        SceneManager.LoadScene("001Settings");
    }
    public void buttonMainMenu()
    {
        selectSound.Play();
        SceneManager.LoadScene("000Title");
    }
    public void buttonGameOver()
    {
        SceneManager.LoadScene("005GameOver");
    }

    /// <summary>
    /// Waits 1.3 seconds of scaled time after start is pressed before loading gameplay.
    /// </summary>
    IEnumerator waiter()
    {
        yield return new WaitForSeconds(1.3f);
        SceneManager.LoadScene("002GamePlay");
    }
    
}

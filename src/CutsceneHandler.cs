/*
 * Lets the player skip a cutscene: any key or button press loads the title scene, except the left
 * mouse button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CutsceneHandler : MonoBehaviour
{
    Scene currentScene;
    string sceneName;

    void Start()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        sceneName = currentScene.name;
    }

    void Update()
    {
        if (Input.anyKeyDown && !Input.GetMouseButtonDown(0))
        { 
            GoToTitle(); 
        }
        
    }

    public void GoToTitle()
    {
        SceneManager.LoadScene("000Title");
    }
}

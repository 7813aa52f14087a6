/*
 * Plays an ending sequence. Five seconds after start, it shows a solid background and steps
 * through the script lines, showing each for four seconds and then a blank for one. At the
 * power-ups line, the power-ups canvas is also shown for seven extra seconds. After the last line,
 * it loads the 000Title scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ToBeContinued : MonoBehaviour
{
    private Text UItext;
    private GameObject UIImage;
    private Canvas powerupCanvas;
    private string[] script = {
        "TO BE CONTINUED...",
        "IN",
        "KAZOOVID 19",
        "COMING SOON",
        "<Begin credits>",
        "Kazoo 2: The Rescue",
        "A belvirex Production",
        "Programming and design by obmevik",
        "In consultation with Dorritec and MelnoRia",
        "Music by Sam Sample",
        "Product placement by DorbeVik Product Placement",
        "No AOL install media was harmed in this game",
        "<End credits>",
        "Wait.",
        "Check out these power-ups",
        "",
        "Thanks for playing"
    };

    // Start is called before the first frame update
    void Start()
    {
        UItext = GameObject.Find("Text").GetComponent<Text>();
        UIImage = GameObject.Find("SolidBackground");
        // Hidden until TextChanger's first five-second wait ends.
        UIImage.SetActive(false);
        powerupCanvas = GameObject.Find("CanvasPowerups").GetComponent<Canvas>();
        powerupCanvas.enabled = false;
        StartCoroutine(TextChanger());
    }

    // Update is called once per frame
    void Update()
    {
    }
    private IEnumerator TextChanger()
    {
        yield return new WaitForSeconds(5);
        UIImage.SetActive(true);
        // Each line normally takes 4 + 1 = 5 seconds, and the power-ups line takes 4 + 7 + 1 = 12.
        // The empty entry gives a blank pause.
        foreach (string scriptItem in script)
        {
            UItext.text = scriptItem;
            yield return new WaitForSeconds(4);
            UItext.text = "";
            // Matched by exact text, so editing that entry in script means editing this string
            // too.
            if (scriptItem == "Check out these power-ups"){
                powerupCanvas.enabled = true;
                yield return new WaitForSeconds(7);
                powerupCanvas.enabled = false;
            }
            yield return new WaitForSeconds(1);
        }
        SceneManager.LoadScene("000Title");
    }
}

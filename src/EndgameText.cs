/*
 * Plays the closing dialogue. The message box stays hidden while the scene opens. One of two
 * scripts, chosen by the shared cheat flag, is then typed line by line through the TextWriter,
 * held and erased. After the last line the box hides. Gameplay loads again with the cheat flag
 * cleared if cheats were used, otherwise the to-be-continued scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndgameText : MonoBehaviour
{
    public TextWriter textWriter;

    Canvas canvasMessageBox;
    Text Y2KText;

    string[] script;

    // Start is called before the first frame update
    void Start()
    {
        Y2KText = (GameObject.Find("Y2KBugText")).GetComponent<Text>();
        canvasMessageBox = (GameObject.Find("CanvasMessageBox")).GetComponent<Canvas>();
        canvasMessageBox.enabled = false;

        if (StaticValues.cheatEnabled)
        {
            script = new string[] { "we are in the endgame now", "you have beaten the simulation", "however", "you had help", "you must go back to the beginning", "complete the simulation", "without help" };
        }
        else
        {
            script = new string[] { "we are in the endgame now", "you have beaten the simulation", "you are needed at another time", "prepare for time shift" };
        }

        StartCoroutine(WriteText());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator WriteText()
    {
        // Keeps the writer paused during the opening wait, before any text has been handed to it.
        textWriter.stopWriting = true;

        yield return new WaitForSeconds(6f);
        canvasMessageBox.enabled = true;
        yield return new WaitForSeconds(0.5f);
        textWriter.stopWriting = false;

        foreach (string text in script)
        {
            // Types at 0.05 s per character. A 30-character line takes about 1.5 s, so the 5 s
            // wait covers typing plus reading time.
            textWriter.WriteText(Y2KText, text, 0.05f, true);
            yield return new WaitForSeconds(5f);
            // Erases at 0.03 s per character. A 30-character line clears in about 0.9 s, well
            // within the 3 s wait before the next line.
            textWriter.RemoveText(0.03f);
            yield return new WaitForSeconds(3f);
        }

        canvasMessageBox.enabled = false;
        yield return new WaitForSeconds(7f);

        if (StaticValues.cheatEnabled)
        {
            // Clearing the flag means the next visit to this scene shows the plain script unless
            // cheats are turned on again.
            StaticValues.cheatEnabled = false;
            SceneManager.LoadScene("002GamePlay");
        }
        else
        {
            SceneManager.LoadScene("004ToBeContinued");
        }

    }
}

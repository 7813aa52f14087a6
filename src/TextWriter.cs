/*
 * Types a text into a UI Text one character per interval, playing a chitter for each, and later
 * erases it the same way. WriteText sets the target and starts typing, and RemoveText switches to
 * erasing; Update does the work for both. A finished line is uppercased and the writer pauses
 * through stopWriting. When erasing reaches zero, the target is dropped and the writer returns to
 * typing mode, paused.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TextWriter : MonoBehaviour
{
    public AudioSource chitter;
    public AudioSource chitterReverse;

    Text uiText;
    string textToWrite;
    int characterIndex;
    float timePerCharacter;
    float timer;
    bool invisibleCharacters;
    bool removeCharacters;
    public bool stopWriting;

    void Update()
    {
        if (removeCharacters == false)
        {
            if (stopWriting == false)
            {
                timer -= Time.deltaTime;
                // The loop can add several characters in one frame when the interval is shorter
                // than the frame. At 0.05 s per character and a 0.1 s frame, it adds two.
                while (timer <= 0f)
                {
                    chitter.Play();
                    timer += timePerCharacter;
                    characterIndex++;
                    string text = textToWrite.Substring(0, characterIndex);
                    // Unwritten characters stay in the string as fully transparent rich text, so
                    // typed letters keep their final layout positions.
                    if (invisibleCharacters) { text = text + "<color=#00000000>" + textToWrite.Substring(characterIndex) + "</color>"; }

                    uiText.text = text;

                    if (characterIndex >= textToWrite.Length)
                    {
                        uiText.text = text.ToUpper();
                        // stopWriting is false while typing, so this flip pauses Update until the
                        // next call.
                        stopWriting = !stopWriting;
                        break;
                    }
                }
            }
        }
        else
        {
            if (stopWriting == false)
            {
                timer -= Time.deltaTime;
                while (timer <= 0f)
                {
                    timer += timePerCharacter;
                    // Erasing counts down from wherever typing stopped.
                    if (characterIndex > 0)
                    {
                        chitter.Play();
                        characterIndex--;
                        string text = textToWrite.Substring(0, characterIndex);
                        if (invisibleCharacters) { text = text + "<color=#00000000>" + textToWrite.Substring(characterIndex) + "</color>"; }
                        uiText.text = text;
                    }
                    else
                    {
                        chitter.Stop();
                        // At zero the target is released and both flags flip, leaving typing mode
                        // paused for the next WriteText.
                        uiText = null;
                        removeCharacters = !removeCharacters;
                        stopWriting = !stopWriting;
                        break;
                    }
                }
            }
        }
    }

    public void ClearWriter()
    {
        // Toggles between typing and erasing without touching the timer or the pause flag.
        removeCharacters = !removeCharacters;
    }

    public void WriteText(Text uiText, string text, float time, bool invisibleCharacters)
    {
        this.uiText = uiText;
        this.textToWrite = text;
        this.timePerCharacter = time;
        this.invisibleCharacters = invisibleCharacters;
        // characterIndex and timer are not reset here. After a full erase, characterIndex is 0, so
        // the next text starts from its first character.
        stopWriting = false;
        removeCharacters = false;
    }

    public void RemoveText(float time)
    {
        timePerCharacter = time;
        stopWriting = false;
        removeCharacters = true;
        // The reverse sound plays once, at the start of erasing.
        chitterReverse.Play();
    }
}

/*
 * Shows a score as a six-digit, zero-padded number on this object's Text, starting from the
 * GameHandler's score and raised through AddPoints.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreHandler : MonoBehaviour
{
    GameHandler gameHandler;
    public int scoreValue;
    Text scoreText;

    private void Start() {
     gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();
     scoreValue = gameHandler.gameScore;
     scoreText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
     // 1234 shows as 001234; values with more than six digits are shown in full, not cut.
     scoreText.text = scoreValue.ToString().PadLeft(6, '0');
    }

    public void AddPoints(int points)
    {
        scoreValue += points;
        return;
    }
}

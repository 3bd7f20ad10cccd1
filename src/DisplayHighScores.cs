/*
 * Fetches the score table for the current difficulty and filter when the object starts, then shows
 * the server's reply, URL-unescaped, in the guiText of the scene object named HighScores. If the
 * request fails, it shows a connection message instead.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DisplayHighScores : MonoBehaviour
{
    public IEnumerator GettingScores()
    {
        GameObject HighScores = GameObject.Find("HighScores");
        WWW highscoreURL = new WWW(WhichScores());
        // Yielding the WWW pauses the coroutine until the download ends. After that, error is null
        // only when the request worked.
        yield return highscoreURL;
        if (highscoreURL.error != null)
        {
            HighScores.guiText.text = "Unable to connect to the server";
        }
        else
        {
            string scores = highscoreURL.data;
            HighScores.guiText.text = WWW.UnEscapeURL(scores);
        }
    }

    public void Start()
    {
        StartCoroutine(GettingScores());
    }

    // The table for the chosen difficulty, filtered as the player set it.
    public string WhichScores()
    {
        return "http://scores.example/turretwars/get_scores_17.asp?difficulty=" + GameManager.sel_diff
            + "&filter=" + GameManager.pbSettings["filterHS"];
    }
}

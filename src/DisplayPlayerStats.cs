/*
 * Fetches the stats for the current user id when the object starts and shows the unescaped reply,
 * or a connection message, in the PlayerStats object's guiText.
 */
using UnityEngine;
using System.Collections;

//gets player highscore
[System.Serializable]
public class DisplayPlayerStats : MonoBehaviour
{
    public IEnumerator GettingStats()
    {
        GameObject PlayerStats = GameObject.Find("PlayerStats");
        WWW highscoreURL = new WWW(WhichScores());
        yield return highscoreURL;
        if (highscoreURL.error != null)
        {
            PlayerStats.guiText.text = "Unable to connect to the server";
        }
        else
        {
            string scores = highscoreURL.data;
            PlayerStats.guiText.text = WWW.UnEscapeURL(scores);
        }
    }

    public void Start()
    {
        StartCoroutine(GettingStats());
    }

    public string WhichScores()
    {
        // The id is escaped so that spaces or '&' cannot break the query string.
        return "http://scores.example/turretwars/get_stats_17.asp?userid=" + WWW.EscapeURL(GameManager.userid);
    }
}

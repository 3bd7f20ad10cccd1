using UnityEngine;
using System.Collections;

public partial class DisplayHighScores : MonoBehaviour
{
    public IEnumerator GettingScores()
    {
        GameObject HighScores = GameObject.Find("HighScores");
        WWW highscoreURL = new WWW(WhichScores());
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
}

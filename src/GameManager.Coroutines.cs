/*
 * Drives GameManager's timed flow. Start plays the menu music and opens either the score-check
 * scene or the demo intro. Waiting and WaitingTimeOut load a scene after a delay, and the tag
 * "OutOfTime" marks the game as over. PostScore sends the finished game's statistics to the score
 * server as a query string.
 */
using UnityEngine;
using System.Collections;

public partial class GameManager : MonoBehaviour
{
    public IEnumerator Start()
    {
        if (can_music())
        {
            PlayMenuAudio();
        }
        // WaitForSeconds uses scaled time, so a changed Time.timeScale changes this two-second
        // pause.
        yield return new WaitForSeconds(2);
        GameManager.ready = true;
        if (!GameManager.DEMO)
        {
            Application.LoadLevel("HSChecking");
        }
        else
        {
            Application.LoadLevel("Demo_Intro");
        }
    }

    /// <summary>
    /// Waits t seconds. Only the "OutOfTime" tag ends the game; then the level loads, the cursor
    /// hides and, when music is on, the game music gives way to the menu music.
    /// </summary>
    public IEnumerator Waiting(object t, string level)
    {
        yield return new WaitForSeconds(System.Convert.ToSingle(t));
        if (level=="OutOfTime")
        {
            gameOver = true;
        }
        Application.LoadLevel(level);
        Screen.showCursor = false;
        if (can_music())
        {
            StopGameAudio();
            PlayMenuAudio();
        }
    }

    /// <summary>
    /// Like Waiting, except the scene fades to black over 0.5 seconds and the audio is not
    /// switched.
    /// </summary>
    public IEnumerator WaitingTimeOut(object t, string level)
    {
        yield return new WaitForSeconds(System.Convert.ToSingle(t));
        if (level=="OutOfTime")
        {
            gameOver = true;
        }
        LevelLoadFade.FadeAndLoadLevel(level, Color.black, 0.5f);
        Screen.showCursor = false;
    }

    //post the score
    public IEnumerator PostScore(int score, int killed, float timetaken, string player)
    {
        // When go_scores is 0, nothing is checked or sent.
        if (GameManager.go_scores == 0)
        {
            yield break;
        }
        // Only a check result of 1 posts the score. Any other result loads the HsNo scene instead.
        if (DHS.getMac(PlayerPrefs.GetString("hsCache"), CheckHS.highscore, PlayerPrefs.GetString("hsEmail")) == 1)
        {
            string highscore_url = "http://scores.example/turretwars/post_score_17.asp?";
            highscore_url = highscore_url + ("score=" + score
                + "&killed=" + killed
                + "&fought=" + checked(GameManager.enemiesFought + GameManager.sel_enemies)
                + "&difficulty=" + GameManager.sel_diff
                + "&time=" + timetaken
                + "&name=" + WWW.EscapeURL(player)
                + "&last=" + GameManager.lastStanding
                + "&turrets=" + GameManager.sel_turret
                + "&ver=" + WWW.EscapeURL(vn.ToString())
                + "&env=" + GameManager.whichLevel
                + "&email=" + WWW.EscapeURL(GameManager.email)
                + "&userid=" + WWW.EscapeURL(GameManager.userid)
                + "&shotsfired=" + GameManager.shotsFired
                + "&radiusblast=" + GameManager.radiusblastHits
                + "&directhits=" + GameManager.directHits
                + "&bombers=" + GameManager.bombersDestroyed
                + "&dropships=" + GameManager.dropshipsDestroyed
                + "&hbunker=" + GameManager.bunkerHDestroyed
                + "&mbunker=" + GameManager.bunkerMDestroyed
                + "&sbunker=" + GameManager.bunkerSDestroyed
                + "&cbunker=" + GameManager.bunkerCDestroyed
                + "&mibunker=" + GameManager.bunkerMiDestroyed
                + "&mhbunker=" + GameManager.bunkerMHDestroyed);
            WWW hs_post = new WWW(highscore_url);
            yield return hs_post;
            // Only errorMessage records the outcome. The server's reply body is not read.
            if (hs_post.error != null)
            {
                GameManager.errorMessage = "an error";
            }
            else
            {
                GameManager.errorMessage = "Score posted";
            }
        }
        else
        {
            Application.LoadLevel("HsNo");
        }
    }
}

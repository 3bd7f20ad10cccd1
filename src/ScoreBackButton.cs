/*
 * Score-screen button that submits the player's score and name, then leaves for HighScores or
 * GameStart depending on its object name; demo builds skip submission.
 */
using UnityEngine;

[System.Serializable]
public class ScoreBackButton : MonoBehaviour {

    public Texture2D overStart;
    public Texture2D normalStart;
    public GUIText  PlayersName;
    public GameObject  dialog;
    public void OnMouseDown () {
	if ( GameManager.instance.can_sfx() ) {
	    audio.Play();
	}
	
	if ( ! GameManager.DEMO ) {
	    // An empty name shows the dialog object instead of leaving the screen.
	    if ( PlayersName.text == "" ) {
		dialog.guiElement.enabled = true;

	    }
	    else {
		if ( GameManager.gameScore > 0 ) {
		    SendScore();
		}
		else
		    GameManager.gameScore = 0;
		
		// Both checks run, so a name containing neither word loads nothing.
		if ( transform.name.IndexOf("Scores") > -1 ) {
		    LevelLoadFade.FadeAndLoadLevel("HighScores", Color.black, 0.5f);
		}
		
		if ( transform.name.IndexOf("Back") > -1 ) {
		    LevelLoadFade.FadeAndLoadLevel("GameStart", Color.black, 0.5f);
		}
	    }
	}	
	else
	    LevelLoadFade.FadeAndLoadLevel("GameStart", Color.black, 0.5f);
    }

    public void  OnMouseEnter () {

	guiTexture.texture = overStart;

    }
	
    public void OnMouseExit () {

	guiTexture.texture = normalStart; 

    }

    public void SendScore () {
	// Run on GameManager.instance so the coroutine is not tied to this button, whose scene is
	// being replaced.
	GameManager.instance.StartCoroutine(
	    GameManager.instance.PostScore(GameManager.scoreFinalScore, GameManager.playerScore, System.Convert.ToSingle(GameManager.realTime), PlayersName.text) );
     

	PlayerPrefs.SetString("Player's Name", PlayersName.text);
    }
	    
    public void Main () {

    }
}

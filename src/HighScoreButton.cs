/*
 * Plays a click sound if can_sfx() allows, then fades to HighScores, or to Demo_Intro when
 * GameManager.DEMO is set.
 */
using UnityEngine;

[System.Serializable]
public class HighScoreButton : MonoBehaviour {
    
    public void OnMouseDown () {
	if ( GameManager.instance.can_sfx() ) {
	    audio.Play();
	}
		
	
	if ( ! GameManager.DEMO ) {
	    LevelLoadFade.FadeAndLoadLevel("HighScores", Color.black, 0.5f);
	}
	else
	    LevelLoadFade.FadeAndLoadLevel("Demo_Intro", Color.black, 0.5f);
    }
    
    public void Main () {

    }
}

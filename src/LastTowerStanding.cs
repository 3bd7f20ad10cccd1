/*
 * End-of-game screen that restores time scale, plays its sound, calls GetScore.SetScore one second
 * later, and moves to GameScore on Return, Enter or a click.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LastTowerStanding : MonoBehaviour {
    
    public void Awake() {
	Time.timeScale = 1;
    }

    public IEnumerator  Waiting () {
	yield return new WaitForSeconds (1);
	GetScore.SetScore();
    }
    
    public void Start () {
	// WaitForSeconds counts scaled time, so a zero timeScale left over from gameplay would stall
	// Waiting.
	Time.timeScale = 1;
	Screen.lockCursor = false;

	if ( GameManager.instance.can_sfx() ) {
	    float vol = audio.volume;
	    audio.volume = 0.9f;
	    audio.Play();
	    audio.volume = vol;
	}

	// Start waitress to set score.
	StartCoroutine( Waiting() );

    }

    public void Update () {

	if ( Input.GetKeyDown("return") || Input.GetKeyDown("enter") ) {
	    LevelLoadFade.FadeAndLoadLevel("GameScore", Color.black, 0.5f);
	}

    }

    public void OnMouseDown () {

	LevelLoadFade.FadeAndLoadLevel("GameScore", Color.black, 0.5f);

    }


    public void Main () {

    }
}

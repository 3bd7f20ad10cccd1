/*
 * Plays a click sound if allowed, then fades to the GameQuit scene.
 */
using UnityEngine;

[System.Serializable]
public class QuitButton : MonoBehaviour {

    
    public void OnMouseDown () {
	if ( GameManager.instance.can_sfx() ) {
	    audio.Play();
	}
	
	LevelLoadFade.FadeAndLoadLevel("GameQuit", Color.black, 0.5f);
    }
    
    public void Main () {

    }
}

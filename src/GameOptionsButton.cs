/*
 * On mouse release, plays this object's audio if can_sfx() allows, then fades to the GameOptions
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class GameOptionsButton : MonoBehaviour {

    public void OnMouseUp () {
	if ( GameManager.instance.can_sfx() ) {
	    audio.Play();
	}
	
	LevelLoadFade.FadeAndLoadLevel("GameOptions", Color.black, 0.5f);
    }
    
    public void Main () {

    }
}

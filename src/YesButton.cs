/*
 * Confirm-quit button: stops menu and game audio through GameManager, then quits the application;
 * hovering swaps between its two textures.
 */
using UnityEngine;

[System.Serializable]
public class YesButton : MonoBehaviour {

    public Texture2D overStart;
    public Texture2D normalStart;
    
    public void OnMouseDown () {
	GameManager.instance.StopMenuAudio();
	GameManager.instance.StopGameAudio();
	Application.Quit();
     }

    public void  OnMouseEnter () {

	guiTexture.texture = overStart;

    }
	
    public void  OnMouseExit () {

	guiTexture.texture = normalStart; 

    }
    
    public void Main () {

    }
}

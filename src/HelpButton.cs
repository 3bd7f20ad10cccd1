/*
 * Hover button that fades a help screen's alpha up toward 0.5 while the mouse is over it and back
 * toward 0 after it leaves, swapping its own texture on enter and exit.
 */
using UnityEngine;

[System.Serializable]
public class HelpButton : MonoBehaviour {

    float timeLeft = 0.5f;
    bool mouseIn = false;

    public Texture2D overStart;
    public Texture2D normalStart;
    public GUITexture helpScreen;
    public float fadeDuration = 0.5f;

    public float initialDelay = 1;

    
    public void Awake(){
	this.timeLeft = this.fadeDuration;
    }



    // Update is called once per frame
    public void Update () {
	// Nothing fades until initialDelay seconds have passed.
	if ( initialDelay > 0 ) {
	    initialDelay -= Time.deltaTime;
	}
	else
	   if ( mouseIn ) {
		fade( true);
	   }
	   else
		fade( false );
	
    }

   
    public void OnMouseEnter () {

	guiTexture.texture = overStart;
	mouseIn = true;
	
    }
    public void OnMouseExit () {

	mouseIn = false;	
	guiTexture.texture = normalStart;
	
    }

    public void fade(bool dir) {
	
	float frac = 0;
	// Fading in: frac drops from 1 to 0 as timeLeft runs down, so alpha climbs from 0 toward 0.5;
	// with fadeDuration 0.5, after 0.25 s alpha is 0.25.
	if ( dir ) {
	    if ( helpScreen.color.a < 0.5f ) {
		    this.timeLeft -= Time.deltaTime ;
		    frac = this.timeLeft / this.fadeDuration ;
		    Color col = helpScreen.color;
		    col.a = 0.5f - frac / 2;
		    helpScreen.color = col;

	    }
	    else
		this.timeLeft = this.fadeDuration;
	}
	else {

	    if ( helpScreen.color.a > 0 ) {
		this.timeLeft -= Time.deltaTime ;
		frac = this.timeLeft / this.fadeDuration ;
		Color col = helpScreen.color;
		col.a = frac / 2;
		helpScreen.color = col;
		
	    }
	    else
		this.timeLeft = this.fadeDuration;	    
	}
	
    }
	    
    public void Main () {

    }
}

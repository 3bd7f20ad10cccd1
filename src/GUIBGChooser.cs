/*
 * Picks this GUI texture's background in Awake from GameManager.sel_turret, mapping the values 1
 * to 4 onto the four assigned textures.
 */
using UnityEngine;

[System.Serializable]
public class GUIBGChooser : MonoBehaviour {
    
    public Texture2D spacemen;
    public Texture2D reds;
    public Texture2D goodguys;
    public Texture2D tinmen;
    // Use this for initialization
    public void Awake () {
	int which = GameManager.sel_turret;
	
	// A value outside 1 to 4 matches no case and keeps the current texture.
	switch ( which ) {
	
	case 1:
	    guiTexture.texture = spacemen;
	    break;
	case 2:
	    guiTexture.texture = reds;
	    break;
	case 3:
	    guiTexture.texture = goodguys;
	    break;
	case 4:
	    guiTexture.texture = tinmen;
	    break;
	}

    }
    
    public void Main () {

    }
}

/*
 * Sets the frame of a health texture from a numeric value, starting at frame 21, and can raise an
 * armor warning sound through GameManager.
 */
using UnityEngine;

[System.Serializable]
public class HealthTextureSet : MonoBehaviour {

    public Texture2D texture;

    object adj;
    bool hasSet = true;
    // Use this for initialization
  public void Start (){
    texture.frame = 21 ;
    adj = 21;
  }

    public void Reset () {
	if ( renderer ) {
	    texture = renderer.sharedMaterial.mainTexture as Texture2D;
	}
    }

    public void SetHealthTexture( object frm ) {
	PlayWarning(frm);
	// Example: frm 4 gives Round(20) - 1 = 19, while the frame cast truncates, so 4.7 gives frame
	// 4.
	adj = Mathf.Round(System.Convert.ToSingle(frm) * 5) -1 ;
	hasSet = false;
	texture.frame = (int) System.Convert.ToSingle(frm);
    }
		

    public void SetHealthTextureNS( object frm ) {
	adj = Mathf.Round(System.Convert.ToSingle(frm) * 5) -1 ;
	hasSet = false;
	texture.frame = (int) System.Convert.ToSingle(frm);
    }

    public void PlayWarning( object amt) {
	// Only values below 8 raise the warning; 8 itself does not.
	if ( System.Convert.ToSingle(amt) <  8 ) {
	    GameManager.playWhichTurretSound = "armorWarning";
	}
    }
	    
    

    public void Main () {

    }
}

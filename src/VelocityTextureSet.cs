/*
 * Sets a velocity texture's frame from a numeric value, starting at frame 61.
 */
using UnityEngine;

[System.Serializable]
public class VelocityTextureSet : MonoBehaviour {

    public Texture2D texture;

  public void Start (){
    texture.frame = 61 ;
  }

    public void Reset () {
	// Takes the renderer's main texture; the as cast yields null when it is not a Texture2D.
	if ( renderer ) {
	    texture = renderer.sharedMaterial.mainTexture as Texture2D;
	}
    }


    public void SetVelocityTexture( object frm ) {
	texture.frame = (int) System.Convert.ToSingle(frm);
    }

    

    public void Main () {

    }
}

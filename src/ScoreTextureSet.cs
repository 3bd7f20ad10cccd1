/*
 * Starts the texture at frame 0; SetScoreTexture sets the frame from a numeric value, dropping any
 * fraction, so 3.9 gives 3.
 */
using UnityEngine;

[System.Serializable]
public class ScoreTextureSet : MonoBehaviour {

    public Texture2D texture;

    // Use this for initialization
  public void Start (){
    texture.frame = 0 ;
  }

    public void SetScoreTexture( object frm ) {
	texture.frame = (int) System.Convert.ToSingle(frm);
    }



    public void Main () {

    }
}

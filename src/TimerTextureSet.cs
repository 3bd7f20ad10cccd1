/*
 * Starts the texture at frame 1 and sets the frame from any numeric value, truncating fractions.
 */
using UnityEngine;

[System.Serializable]
public class TimerTextureSet : MonoBehaviour {

    public Texture2D texture;

  public void Start (){
    texture.frame = 1 ;
  }

    public void SetTimerTexture( object frm ) {
	texture.frame = (int) System.Convert.ToSingle(frm);
    }



    public void Main () {

    }
}

/*
 * Sets this GUI text at Start to a version label marked Registered, or UnRegistered when
 * GameManager.DEMO is true.
 */
using UnityEngine;

[System.Serializable]
public class setupTxt : MonoBehaviour {
    
    // Use this for initialization
    public void Start () {

	if ( ! GameManager.DEMO  ) {
	    guiText.text = "v1.7.7 - Registered";
	}
	else
	    guiText.text = "v1.7.7 - UnRegistered";
	
    }
    
    public void Main () {

    }
}

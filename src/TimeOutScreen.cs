/*
 * Time-out screen that restores normal time, unlocks the cursor, and on click loads GameStart at
 * difficulty 0 or GameScore otherwise, without a fade.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TimeOutScreen : MonoBehaviour {

    // Use this for initialization
    public void Start () {
	if ( Time.timeScale != 1.0 ) {
	    Time.timeScale = 1.0f;
	}
	Screen.lockCursor = false;
    }
    
    // Update is called once per frame
    public void Update () {
	// Each frame starts another Waiting, which unlocks the cursor again one second later.
	StartCoroutine( Waiting() );
    }

    public IEnumerator  Waiting () {
	yield return new WaitForSeconds (1);
	Screen.lockCursor = false;
    }



    public void OnMouseDown () {

	if ( GameManager.sel_diff == 0 )
	    Application.LoadLevel("GameStart");
	else
	    Application.LoadLevel("GameScore");			  
    }
    
    public void Main () {

    }
}

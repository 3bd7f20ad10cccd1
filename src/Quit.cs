/*
 * Quits on click; otherwise each Update starts another Waiting coroutine, and the first to finish,
 * four seconds in, stops all audio and quits.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Quit : MonoBehaviour {
    
    public void OnMouseDown () {
	Application.Quit();
    }
    
    // Update is called once per frame
    public void Update (){
	StartCoroutine( Waiting() );
    }

    public IEnumerator Waiting () {
	yield return new WaitForSeconds (4);
	audio.Stop();
	GameManager.instance.StopMenuAudio();
	GameManager.instance.StopGameAudio();
	Application.Quit();
    }



    public void Main () {

    }
}

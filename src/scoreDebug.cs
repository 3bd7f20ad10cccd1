using UnityEngine;

[System.Serializable]
public class scoreDebug : MonoBehaviour {
    
    // Update is called once per frame
    public void Update () {
	// Shows the raw score every frame.
	guiText.text = GameManager.gameScore.ToString();
    }
    
    public void Main () {

    }
}

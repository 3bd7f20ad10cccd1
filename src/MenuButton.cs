/*
 * Clicking fades to the GameStart scene, with no sound and no state changes.
 */
using UnityEngine;

[System.Serializable]
public class MenuButton : MonoBehaviour {

    
    public void OnMouseDown () {
	LevelLoadFade.FadeAndLoadLevel("GameStart", Color.black, 0.5f);
    }
    
    public void Main () {

    }
}

/*
 * Clicking hides this object's GUI element by disabling it.
 */
using UnityEngine;

[System.Serializable]
public class MouseClickHide : MonoBehaviour {
    
    public void OnMouseDown () {
	guiElement.enabled = false;
	
    }
	
    
    public void Main () {

    }
}

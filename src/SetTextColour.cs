/*
 * At Start, tints this GUI text's material with the Colour set in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class SetTextColour : MonoBehaviour {
    public Color Colour;
    
    // Use this for initialization
    public void Start () {
	guiText.material.color = Colour;
    }
    
    public void Main () {

    }
}

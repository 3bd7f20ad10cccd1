/*
 * Hides this object's renderer at start when sel_diff is above 2.
 */
using UnityEngine;

[System.Serializable]
public class PointerOnOff : MonoBehaviour {
	public void Start()
	{
		if(GameManager.sel_diff > 2)	renderer.enabled = false;
	}
}

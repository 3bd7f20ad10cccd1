/*
 * Declares an empty component that has no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class PlayBlastRadius : MonoBehaviour {
}

using System.Collections;
using UnityEngine;

/// <summary>
/// On the bomber: a hit sets its bonus icon, makes its explosion, asks BomberCommand for the next
/// mission and removes the bomber.
/// </summary>
[System.Serializable]
public class destroyBomber : MonoBehaviour
{
    public bool takeCareOfIcon = false;
    public string whichGO = "Radar";
    public int whichFrame = 1;
    public Transform explosionPrefab;
    public bool destroyParent = true;

    public IEnumerator OnCollisionEnter(Collision collision)
    {
        return new CompilerGenerated.OnCollisionEnter___generator176_Enumerator(collision, this);
    }

    public void Main()
    {
    }
}

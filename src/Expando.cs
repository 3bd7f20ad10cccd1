using System.Collections;
using UnityEngine;

/// <summary>
/// Explosion ring: turns its debris on and grows to explosionRadius, fading past fadeStartSize.
/// </summary>
[System.Serializable]
public class Expando : MonoBehaviour
{
    public Transform debris;
    public float explosionRadius = 10;
    public float expansionSpeed = 20;
    public float fadeStartSize = 5;
    public float fadeRate = 2;

    public IEnumerator Main()
    {
        return new CompilerGenerated.Main___generator204_Enumerator(this);
    }

    public IEnumerator Grow()
    {
        return new CompilerGenerated.Grow___generator201_Enumerator(this);
    }
}

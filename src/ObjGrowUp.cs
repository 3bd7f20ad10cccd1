using System.Collections;
using UnityEngine;

/// <summary>
/// Waits initialDelay seconds, then grows its object until it reaches localObjScale.
/// </summary>
[System.Serializable]
public class ObjGrowUp : MonoBehaviour
{
    public float localObjScale = 1;
    public float fadeSpeed = 1;
    public float initialDelay = 0;

    public IEnumerator Grow()
    {
        return new CompilerGenerated.Grow___generator173_Enumerator(this);
    }

    public IEnumerator Main()
    {
        return new CompilerGenerated.Main___generator174_Enumerator(this);
    }
}

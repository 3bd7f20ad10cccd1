using System.Collections;
using UnityEngine;

/// <summary>
/// Waits initialDelay seconds, fades its object's material out, then destroys the object.
/// </summary>
[System.Serializable]
public class ObjFadeAndDestroy : MonoBehaviour
{
    public float fadeSpeed = 2;
    public float initialDelay = 1;

    public IEnumerator Fade()
    {
        return new CompilerGenerated.Fade___generator171_Enumerator(this);
    }

    public IEnumerator Main()
    {
        return new CompilerGenerated.Main___generator172_Enumerator(this);
    }
}

using System.Collections;
using UnityEngine;

/// <summary>
/// The player's shield: it stands for GameManager.shieldTime seconds, then fades and goes.
/// </summary>
[System.Serializable]
public class shieldAI : MonoBehaviour
{
    public IEnumerator Main()
    {
        return new CompilerGenerated.Main___generator200_Enumerator(this);
    }

    public IEnumerator fader(object s)
    {
        return new CompilerGenerated.fader___generator199_Enumerator(s, this);
    }
}

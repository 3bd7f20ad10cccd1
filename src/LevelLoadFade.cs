using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the screen to a colour, loads the level behind it, then fades back and goes.
/// </summary>
[System.Serializable]
public class LevelLoadFade : MonoBehaviour
{
    public static void FadeAndLoadLevel(object level, Color color, float fadeLength)
    {
        var fadeTexture = new Texture2D(1, 1);
        var fade = new GameObject("Fade");
        fade.transform.position = new Vector3(0.5f, 0.5f, 1000);
        fade.AddComponent<GUITexture>();
        fade.guiTexture.texture = fadeTexture;
        fade.guiTexture.color = color;
        var fader = fade.AddComponent<LevelLoadFade>();
        fader.StartCoroutine(fader.DoFade(level, fadeLength, true));
    }

    public IEnumerator DoFade(object level, float fadeLength, bool destroyTexture)
    {
        return new CompilerGenerated.DoFade___generator161_Enumerator(level, fadeLength, destroyTexture, this);
    }
}

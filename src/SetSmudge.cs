/*
 * Sets the camera-damage overlay to one of eleven textures, chosen by level 0 to 10, and remembers
 * the last level. A lower level is ignored while mega health is available, so the overlay cannot
 * clear then.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SetSmudge : MonoBehaviour
{
    public IEnumerator SetCameraSmudge(object which)
    {
        // Example: with old_smudge at 5 and megahealthAvailable true, a request for 3 changes
        // nothing. With megahealthAvailable false, the overlay switches to texture 3.
        if (System.Convert.ToDouble(which) < old_smudge && GameManager.megahealthAvailable)
        {
            yield break;
        }
        // Convert.ToInt32 rounds, for example 2.7 becomes 3. A value outside 0 to 10 is still
        // stored in old_smudge but matches no case, so the texture does not change.
        old_smudge = System.Convert.ToInt32(which);
        switch (old_smudge)
        {
            case 0:
                guiTexture.texture = cameraSmudge0;
                yield return null;
                break;
            case 1:
                guiTexture.texture = cameraSmudge1;
                yield return null;
                break;
            case 2:
                guiTexture.texture = cameraSmudge2;
                yield return null;
                break;
            case 3:
                guiTexture.texture = cameraSmudge3;
                yield return null;
                break;
            case 4:
                guiTexture.texture = cameraSmudge4;
                yield return null;
                break;
            case 5:
                guiTexture.texture = cameraSmudge5;
                yield return null;
                break;
            case 6:
                guiTexture.texture = cameraSmudge6;
                yield return null;
                break;
            case 7:
                guiTexture.texture = cameraSmudge7;
                yield return null;
                break;
            case 8:
                guiTexture.texture = cameraSmudge8;
                yield return null;
                break;
            case 9:
                guiTexture.texture = cameraSmudge9;
                yield return null;
                break;
            case 10:
                guiTexture.texture = cameraSmudge10;
                yield return null;
                break;
        }
    }

    /// <summary>
    /// The last level applied. Starts at 0, which is texture 0.
    /// </summary>
    private int old_smudge = 0;
    public Texture2D cameraSmudge0;
    public Texture2D cameraSmudge1;
    public Texture2D cameraSmudge2;
    public Texture2D cameraSmudge3;
    public Texture2D cameraSmudge4;
    public Texture2D cameraSmudge5;
    public Texture2D cameraSmudge6;
    public Texture2D cameraSmudge7;
    public Texture2D cameraSmudge8;
    public Texture2D cameraSmudge9;
    public Texture2D cameraSmudge10;
}

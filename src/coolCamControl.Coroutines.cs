/*
 * Tears down the follow camera. When Time.timeScale is exactly 3, it destroys itself at once
 * behind the noise camera.
 */
using UnityEngine;
using System.Collections;

public partial class coolCamControl : MonoBehaviour
{
    public IEnumerator killme()
    {
        if (Time.timeScale == 3f)
        {
            noiseCam.camera.enabled = true;
            noiseCam.camera.depth = 1;
            coolHUD.guiText.text = "";
            Destroy(gameObject);
            yield break;
        }
        // Otherwise, it keeps its view for two more seconds, then switches to the noise camera for
        // half a second. Both waits run in scaled time.
        killingMe = true;
        yield return new WaitForSeconds(2);
        coolHUD.guiText.text = "";
        noiseCam.camera.enabled = true;
        noiseCam.camera.depth = 1;
        cam.depth = -1;
        yield return new WaitForSeconds(0.5f);
        noiseCam.camera.enabled = false;
        noiseCam.camera.depth = -1;
        Destroy(gameObject);
    }
}

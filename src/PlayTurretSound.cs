using UnityEngine;

/// <summary>
/// The announcer, on the player's turret: plays the voice line named in
/// GameManager.playWhichTurretSound when sound effects are allowed, then clears the name.
/// </summary>
[System.Serializable]
public class PlayTurretSound : MonoBehaviour
{
    public AudioClip armorWarning;
    public AudioClip armourRestored;
    public AudioClip directHit;
    public AudioClip enemyDeployed;
    public AudioClip megahealthEnabled;
    public AudioClip missileDeployed;
    public AudioClip missilesAquired;
    public AudioClip missilesDepleated;
    public AudioClip nukeAquired;
    public AudioClip nukeDeployed;
    public AudioClip nukeEnabled;
    public AudioClip radiusHit;
    public AudioClip rotRestored;
    public AudioClip rotSaved;
    public AudioClip shieldAquired;
    public AudioClip shieldEnabled;
    public AudioClip turretDestroyed;
    public AudioClip wellDone;

    public void Update()
    {
        if (GameManager.playWhichTurretSound != "")
        {
            // Each clip field is named after its voice line.
            var line = GetType().GetField(GameManager.playWhichTurretSound);
            if (line != null && GameManager.instance.can_sfx())
            {
                audio.clip = (AudioClip)line.GetValue(this);
                audio.Play();
            }
            GameManager.playWhichTurretSound = "";
        }
    }

    public void Main()
    {
    }
}

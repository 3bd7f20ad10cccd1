using UnityEngine;

/// <summary>
/// Puts the texture that TurretGameLogic and CPUTowerGameLogic send as armour falls on the
/// turret's renderer.
/// </summary>
[System.Serializable]
public class TurretSkin : MonoBehaviour
{
    public void ChangeTexture(Texture texture)
    {
        renderer.material.mainTexture = texture;
    }

    public void Main()
    {
    }
}

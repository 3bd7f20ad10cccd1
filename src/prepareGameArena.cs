using UnityEngine;

/// <summary>
/// On the arena's GameLogic object: places the computer turrets on the ground, tells them how to
/// play, then starts the round.
/// </summary>
[System.Serializable]
public class prepareGameArena : MonoBehaviour
{
    public static bool allPlaced = false;
    public Transform turretPrefab;
    public float arenaSize = 100;
    public float castHeight = 300;

    public void Awake()
    {
        allPlaced = false;
    }

    public void Start()
    {
        for (int i = 1; i <= GameManager.sel_enemies; i++)
        {
            PlaceTurret(turretPrefab, "cpuTurret" + i, RandomGroundPoint());
        }
        allPlaced = true;
        if (GameManager.instance.can_music())
        {
            GameManager.instance.StopMenuAudio();
            GameManager.instance.PlayGameAudio();
        }
        GameManager.instance.StartGame();
    }

    /// <summary>
    /// Puts a computer turret down, lists it under its name and tells it its target mode and hunt
    /// time.
    /// </summary>
    public static Transform PlaceTurret(Transform prefab, string turretName, Vector3 point)
    {
        var turret = (Transform)Instantiate(prefab, point, Quaternion.identity);
        turret.name = turretName;
        GameManager.cpuTurretTable[turretName] = turret.gameObject;
        turret.SendMessage("SetTargetSelectState", GameManager.selectPlayer ? "player" : "turret");
        turret.SendMessage("StoreHuntTime", GameManager.cpuWaitTime);
        return turret;
    }

    // A random point of the arena's ground (the Terrain), found by casting down.
    public Vector3 RandomGroundPoint()
    {
        var from = Vector3.zero;
        RaycastHit hit;
        for (int tries = 0; tries < 10; tries++)
        {
            from = new Vector3(Random.Range(-arenaSize, arenaSize), castHeight, Random.Range(-arenaSize, arenaSize));
            if (Physics.Raycast(from, -Vector3.up, out hit, castHeight * 2) && hit.transform.name.IndexOf("Terrain") > -1)
            {
                return hit.point;
            }
        }
        return new Vector3(from.x, 0, from.z);
    }

    public void Main()
    {
    }
}

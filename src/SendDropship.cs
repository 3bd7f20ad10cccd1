using System.Collections;
using UnityEngine;

/// <summary>
/// A dropship called by a dead turret on uberhell: it grows in, descends, drops its sphere to the
/// ground, puts down the replacement turret, climbs back, shrinks and goes.
/// </summary>
[System.Serializable]
public class SendDropship : MonoBehaviour
{
    public Transform sp;
    public GameObject GameLogicController;
    public Vector3 dropTo;
    public Vector3 dropFrom;
    public Transform turretPrefab;
    private Vector3 rPosition;

    public Vector3 ___rPosition()
    {
        return rPosition;
    }

    // Casts down from above the drop point to the ground below it.
    public void getYcast()
    {
        RaycastHit hit;
        if (Physics.Raycast(dropFrom, -Vector3.up, out hit, 1000))
        {
            rPosition = hit.point;
        }
    }

    public void RandomTowerPlacement(object turretNum)
    {
        prepareGameArena.PlaceTurret(turretPrefab, "cpuTurret" + turretNum, rPosition);
    }

    public void destroy_sphere()
    {
        Destroy(sp.gameObject);
    }

    public IEnumerator drop()
    {
        return new CompilerGenerated.drop___generator182_Enumerator(this);
    }

    public IEnumerator Main()
    {
        return new CompilerGenerated.Main___generator183_Enumerator(this);
    }
}

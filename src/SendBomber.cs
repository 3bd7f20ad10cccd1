using System.Collections;
using UnityEngine;

/// <summary>
/// On the arena's BomberCommand object: counts down to the next bomber and sends it across the
/// arena from the side that PickDirection chose.
/// </summary>
[System.Serializable]
public class SendBomber : MonoBehaviour
{
    public static bool bomberSentOnMission = false;
    public static object bomberTimer = 0;
    public static bool runBomberTimer = false;
    public Transform bomberPrefab;
    public float flightRadius = 150;
    public float flightHeight = 60;
    public float bomberSpeed = 20;
    private Vector3 fromPoint;
    private Transform bomber;

    public void Start()
    {
        runBomberTimer = false;
        StartCoroutine(PrepareNewBomberMission());
    }

    public void Update()
    {
        if (runBomberTimer)
        {
            bomberTimer = System.Convert.ToSingle(bomberTimer) - Time.deltaTime;
            if (System.Convert.ToSingle(bomberTimer) <= 0)
            {
                runBomberTimer = false;
                bomberSentOnMission = true;
                bomber = (Transform)Instantiate(bomberPrefab, fromPoint, Quaternion.LookRotation(new Vector3(-fromPoint.x, 0, -fromPoint.z)));
            }
        }
        // The bomber flies straight across and is gone once it has crossed the arena; then the
        // next mission is prepared, as after a hit.
        if (bomber)
        {
            bomber.position = bomber.position + bomber.TransformDirection(Vector3.forward) * bomberSpeed * Time.deltaTime;
            if (Vector3.Distance(bomber.position, fromPoint) > flightRadius * 2)
            {
                Destroy(bomber.gameObject);
                StartCoroutine(PrepareNewBomberMission());
            }
        }
    }

    // The next bomber comes in from a random side of the arena.
    public void PickDirection()
    {
        float heading = Random.Range(0f, 360f) * Mathf.Deg2Rad;
        fromPoint = new Vector3(Mathf.Sin(heading) * flightRadius, flightHeight, Mathf.Cos(heading) * flightRadius);
    }

    public IEnumerator PrepareNewBomberMission()
    {
        return new CompilerGenerated.PrepareNewBomberMission___generator175_Enumerator(this);
    }

    public void Main()
    {
    }
}

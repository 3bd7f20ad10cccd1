using System.Collections;
using UnityEngine;

/// <summary>
/// On the arena's GameLogic object: sets the round's wind and ends the round once it is decided.
/// </summary>
[System.Serializable]
public class GameState : MonoBehaviour
{
    public static string windStrength = "Calm";
    public static float xWind = 0;
    public static float zWind = 0;

    public void Start()
    {
        if (GameManager.gameWind == 0)
        {
            windStrength = "Calm";
        }
        else if (GameManager.gameWind <= 2)
        {
            windStrength = "Breeze";
        }
        else
        {
            windStrength = "Windy";
        }
        // The wind blows along a random heading.
        float heading = Random.Range(0f, 360f) * Mathf.Deg2Rad;
        xWind = GameManager.gameWindReal * Mathf.Sin(heading);
        zWind = GameManager.gameWindReal * Mathf.Cos(heading);
    }

    public void Update()
    {
        if (GameManager.playerDead && Input.GetKeyDown("escape"))
        {
            StartCoroutine(SpeedUpWait());
        }
    }

    /// <summary>
    /// Sent by a computer turret as it dies: the round ends when none is left, or when the player
    /// is dead and one tower stands.
    /// </summary>
    public void TurretHUDDisplay()
    {
        if (GameManager.cpuTurretTable.Count == 0 || (GameManager.playerDead && GameManager.cpuTurretTable.Count == 1))
        {
            StartCoroutine(Waiting());
        }
    }

    public IEnumerator Waiting()
    {
        return new CompilerGenerated.Waiting___generator177_Enumerator();
    }

    public IEnumerator SpeedUpWait()
    {
        return new CompilerGenerated.SpeedUpWait___generator178_Enumerator();
    }

    public void Main()
    {
    }
}

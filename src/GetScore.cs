using UnityEngine;

/// <summary>
/// Works out the round's figures once a round, on the win screen or the score screen.
/// </summary>
[System.Serializable]
public class GetScore : MonoBehaviour
{
    public void Start()
    {
        SetScore();
    }

    public static void SetScore()
    {
        if (!GameManager.scoreSet)
        {
            GameManager.instance.CalculateGameScore();
            GameManager.scoreSet = true;
        }
    }

    public void Main()
    {
    }
}

using UnityEngine;

/// <summary>
/// Shakes the camera it sits on for a moment after a hit, then puts it back.
/// </summary>
[System.Serializable]
public class CameraShake : MonoBehaviour
{
    public float shakeTime = 0.3f;
    public float shakeAmount = 0.2f;
    private float shaking = 0;
    private Vector3 restPosition;

    public void SetHit()
    {
        if (shaking <= 0)
        {
            restPosition = transform.localPosition;
        }
        shaking = shakeTime;
    }

    public void Update()
    {
        if (shaking > 0)
        {
            shaking -= Time.deltaTime;
            if (shaking > 0)
            {
                transform.localPosition = restPosition + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * shakeAmount;
            }
            else
            {
                transform.localPosition = restPosition;
            }
        }
    }

    public void Main()
    {
    }
}

using System;
using UnityEngine;

/// <summary>
/// Player shell: on a hit it makes its explosion, reports the hit to the Player, frees the gun for
/// the next shot and destroys itself.
/// </summary>
[Serializable]
public class Explode : MonoBehaviour
{
    public Transform explosionPrefab;

    public virtual void OnCollisionEnter(Collision collision)
    {
        ContactPoint contact = collision.contacts[0];
        // Turns the explosion so its up axis lies along the surface normal at the impact point.
        Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
        Instantiate(explosionPrefab, contact.point, rotation);
        GameObject player = GameObject.Find("Player");
        if (player)
        {
            player.SendMessage("ExplosionPointPlayer", collision);
        }
        GameManager.playerProjectileInFlight = false;
        Destroy(gameObject);
    }

    public void Main()
    {
    }
}

/*
 * Drives an enemy-fired projectile: while wind is on it drifts sideways each physics step, and on
 * its first collision it spawns an explosion chosen by the hit collider's name, reports the hit to
 * the object named through StoreParentName, and removes itself. StoreParentName has to be called
 * before the collision for that report to reach anyone.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CPUExplode : MonoBehaviour
{
    private object parentsName;

    private object obj;

    private bool deathNell;

    public Transform explosionPlayerPrefab;

    public Transform explosionEnemyPrefab;

    public Transform explosionLandSeaPrefab;

    public CPUExplode()
    {
        deathNell = false;
    }

    public void FixedUpdate()
    {
        if (GameManager.gameWind != 0.0f)
        {
            // Half of the wind's x and z values is added to the velocity on every physics step, so
            // the drift builds up over the flight rather than being a fixed offset.
            Vector3 vector = rigidbody.velocity;
            vector.x += GameState.xWind / 2;
            rigidbody.velocity = vector;
            vector = rigidbody.velocity;
            vector.z += GameState.zWind / 2;
            rigidbody.velocity = vector;
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        object contact = null;
        object rotation = null;
        object position = null;
        string text = collision.collider.name;
        // Only the first contact is used; the explosion sits at that point with its up axis turned
        // to the surface normal.
        contact = collision.contacts[0];
        rotation = Quaternion.FromToRotation(Vector3.up,
            (Vector3)RuntimeServices.GetProperty(contact, "normal"));
        position = RuntimeServices.GetProperty(contact, "point");
        // The player's collider must be named exactly Player, while the enemy cases match any name
        // containing the text; every other name counts as land or sea.
        if (text == "Player")
        {
            Instantiate(explosionPlayerPrefab, (Vector3)position, (Quaternion)rotation);
        }
        else if (text.IndexOf("cpuTurret") > -1)
        {
            Instantiate(explosionEnemyPrefab, (Vector3)position, (Quaternion)rotation);
        }
        else if (text.IndexOf("barrel") > -1)
        {
            Instantiate(explosionEnemyPrefab, (Vector3)position, (Quaternion)rotation);
        }
        else if (text.IndexOf("turret") > -1)
        {
            Instantiate(explosionEnemyPrefab, (Vector3)position, (Quaternion)rotation);
        }
        else if (text.IndexOf("baseCollider") > -1)
        {
            Instantiate(explosionEnemyPrefab, (Vector3)position, (Quaternion)rotation);
        }
        else
        {
            Instantiate(explosionLandSeaPrefab, (Vector3)position, (Quaternion)rotation);
        }
        // If no object carries the stored name, the report is skipped and only the explosion and
        // self-removal happen.
        obj = GameObject.Find((string)parentsName);
        if (!RuntimeServices.EqualityOperator(obj, null))
        {
            UnityRuntimeServices.Invoke(obj, "SendMessage", new object[] { "ExplosionPoint", collision }, typeof(MonoBehaviour));
        }
        Destroy(gameObject);
    }

    public void StoreParentName(object @string)
    {
        parentsName = @string;
    }

    public void Main()
    {
    }
}

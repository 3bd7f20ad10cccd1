/*
 * Handles the player turret's three fire buttons. Fire launches a shell and replaces the follow
 * camera. LaunchMissile spends a missile, picks a target by raycasting from the parent, and sends
 * the new missile and its camera their targets. The shared flags on GameManager
 * (playerProjectileInFlight, missileAvailable, nukeEnabled, playWhichTurretSound) tie these steps
 * to the rest of the game. Update is the only entry point shown, and it starts each action as a
 * coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FireProjectile : MonoBehaviour
{
    public IEnumerator Fire()
    {
        GameManager.haveHit = 0;
        // The shell spawns at this object's pose, so this object's forward axis sets the launch
        // direction.
        instantiatedProjectile = (Rigidbody)Instantiate(projectile, transform.position, transform.rotation);
        // The previous follow camera is destroyed on every shot. A new one is made only while the
        // CPU turret table has entries.
        if (GameManager.coolCamGO)
        {
            Destroy(GameManager.coolCamGO.gameObject);
        }
        if (GameManager.cpuTurretTable.Count > 0)
        {
            GameManager.coolCamGO = (Transform)Instantiate(coolcam, transform.position, transform.rotation);
        }
        instantiatedProjectile.rigidbody.freezeRotation = true;
        // Ignoring the parent's collider stops the shell from hitting its own turret the moment it
        // spawns.
        Physics.IgnoreCollision(instantiatedProjectile.collider, transform.parent.collider);
        // The local +Z vector is rotated into world space. For example, at 61 the shell moves 61
        // units per second along the barrel's forward axis.
        instantiatedProjectile.velocity = transform.TransformDirection(new Vector3(0, 0, FireProjectile.muzzleVelocity));
        // The checked add throws OverflowException rather than wrapping past int.MaxValue.
        GameManager.shotsFired = checked(GameManager.shotsFired + 1);
        GameManager.playerFired = true;
        // While this flag stays true, Update ignores further Fire presses.
        GameManager.playerProjectileInFlight = true;
        if (GameManager.instance.can_sfx())
        {
            audio.Play();
            if (GameManager.nukeEnabled)
            {
                // The string form of StartCoroutine passes one argument, which is why the Play*
                // coroutines take an object and convert it to a float.
                yield return StartCoroutine("PlayNukeDeployed", 0.5f);
            }
        }
    }

    public IEnumerator PlayNukeEnabled(object delay)
    {
        yield return new WaitForSeconds(System.Convert.ToSingle(delay));
        GameManager.playWhichTurretSound = "nukeEnabled";
    }

    public IEnumerator PlayNukeDeployed(object delay)
    {
        yield return new WaitForSeconds(System.Convert.ToSingle(delay));
        GameManager.playWhichTurretSound = "nukeDeployed";
    }

    public IEnumerator PlayMissileDeployed(object delay)
    {
        yield return new WaitForSeconds(System.Convert.ToSingle(delay));
        GameManager.playWhichTurretSound = "nukeDeployed";
    }

    public IEnumerator LaunchMissile()
    {
        GameManager.playerFired = true;
        GameManager.playerProjectileInFlight = true;
        // Update calls this only when missileAvailable > 0, so the count never drops below zero
        // through this path.
        GameManager.missileAvailable = checked(GameManager.missileAvailable - 1);
        if (GameManager.nukeEnabled)
        {
            GameManager.nukeEnabled = false;
        }
        if (GameManager.missileAvailable == 0)
        {
            if (GameManager.instance.can_sfx())
            {
                GameManager.playWhichTurretSound = "missilesDepleated";
            }
        }
        else if (GameManager.instance.can_sfx())
        {
            GameManager.playWhichTurretSound = "missileDeployed";
        }
        GameManager.instance.SetMissileIcon(GameManager.missileAvailable);
        if (GameManager.instance.can_sfx() && GameManager.nukeEnabled)
        {
            yield return StartCoroutine("PlayMissileDeployed", 0.5f);
        }

        Transform target = null;
        Vector3 absoluteTarget = default(Vector3);
        RaycastHit hit = default(RaycastHit);
        Vector3 cameraPos = transform.parent.position;
        Vector3 cameraDir = transform.parent.TransformDirection(Vector3.forward);
        // The ray starts at the parent, along its forward axis, and reaches at most
        // maxTraceDistance.
        if (Physics.Raycast(cameraPos, cameraDir, out hit, maxTraceDistance))
        {
            // A hit on an object whose name contains "Terrain" or "layer" gives no lock-on. In
            // that case, and when nothing is hit, the missile aims at the missiletarget marker's
            // position.
            if (hit.transform.name.IndexOf("Terrain") < 0 && hit.transform.name.IndexOf("layer") < 0)
            {
                target = hit.transform;
                absoluteTarget = hit.point;
            }
            else
            {
                absoluteTarget = missiletarget.position;
            }
        }
        else
        {
            absoluteTarget = missiletarget.position;
        }

        instantiatedMissile = (Rigidbody)Instantiate(missile, transform.position, transform.rotation);
        Vector3 missilePos = instantiatedMissile.transform.position;
        // The camera spawns 2 units above the missile and 2 units back along world Z.
        instantiatedMissileCam = (Transform)Instantiate(missileCam, new Vector3(missilePos.x, missilePos.y + 2, missilePos.z - 2), transform.rotation);
        // SendMessage calls SetTarget on any component of the camera. MrMissileFollow.SetTarget
        // takes this Rigidbody, keeps its transform and follows it.
        instantiatedMissileCam.SendMessage("SetTarget", instantiatedMissile);
        Physics.IgnoreCollision(instantiatedMissile.collider, transform.parent.collider);
        // The missile always gets an absolute point. It gets a transform as well only when the ray
        // locked onto a valid object.
        if (target)
        {
            instantiatedMissile.SendMessage("SetTarget", target);
        }
        instantiatedMissile.SendMessage("SetTargetAbsolutePosition", absoluteTarget);
    }

    public Rigidbody projectile;
    public Rigidbody missile;
    public Transform coolcam;
    public Transform missileCam;
    public Transform missiletarget;
    /// <summary>
    /// Maximum raycast length in world units when a missile picks its target.
    /// </summary>
    public float maxTraceDistance = 500;
    // Starts at the velocity display's first frame; TurretRotate changes it.
    public static float muzzleVelocity = 61;
    private Rigidbody instantiatedProjectile;
    private Rigidbody instantiatedMissile;
    private Transform instantiatedMissileCam;

    // The player's buttons: a shell when none is in flight, a missile while any is left, the mega blast.
    public void Update()
    {
        if (Input.GetButtonUp("Fire") && !GameManager.playerProjectileInFlight)
        {
            StartCoroutine(Fire());
        }
        if (Input.GetButtonUp("LaunchMissile") && GameManager.missileAvailable > 0)
        {
            StartCoroutine(LaunchMissile());
        }
        if (Input.GetButtonUp("MegaBlast"))
        {
            StartCoroutine(ArmMegaBlast());
        }
    }

    public IEnumerator ArmMegaBlast()
    {
        return new CompilerGenerated.ArmMegaBlast___generator184_Enumerator(this);
    }
}

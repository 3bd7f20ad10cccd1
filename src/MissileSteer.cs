using System;
using UnityEngine;

/// <summary>
/// Player missile: steers to the target that LaunchMissile hands it, or to the point when it has
/// none; its hit counts as a missile hit and is reported as a shell's is.
/// </summary>
[Serializable]
public class MissileSteer : Explode
{
    public float speed = 30;
    private Transform target;
    private Vector3 targetPoint;

    public void SetTarget(Transform t)
    {
        target = t;
    }

    public void SetTargetAbsolutePosition(Vector3 point)
    {
        targetPoint = point;
    }

    public void FixedUpdate()
    {
        Vector3 aim = target ? target.position : targetPoint;
        rigidbody.velocity = (aim - transform.position).normalized * speed;
        transform.rotation = Quaternion.LookRotation(rigidbody.velocity);
    }

    public override void OnCollisionEnter(Collision collision)
    {
        GameManager.fromMissile = true;
        base.OnCollisionEnter(collision);
        GameManager.fromMissile = false;
    }
}

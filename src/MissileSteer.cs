using System;
using UnityEngine;

/// <summary>
/// Player missile: steers to the point where LaunchMissile's trace met the target it hands over,
/// kept on that target as it moves, or to the point alone when there is no target; its hit counts
/// as a missile hit and is reported as a shell's is.
/// </summary>
[Serializable]
public class MissileSteer : Explode
{
    public float speed = 30;
    private Transform target;
    private Vector3 targetPoint;
    private Vector3 pointOnTarget;

    public void SetTarget(Transform t)
    {
        target = t;
    }

    public void SetTargetAbsolutePosition(Vector3 point)
    {
        targetPoint = point;
        if (target)
        {
            pointOnTarget = target.InverseTransformPoint(point);
        }
    }

    public void FixedUpdate()
    {
        if (target)
        {
            targetPoint = target.TransformPoint(pointOnTarget);
        }
        rigidbody.velocity = (targetPoint - transform.position).normalized * speed;
        transform.rotation = Quaternion.LookRotation(rigidbody.velocity);
    }

    public override void OnCollisionEnter(Collision collision)
    {
        GameManager.fromMissile = true;
        base.OnCollisionEnter(collision);
        GameManager.fromMissile = false;
    }
}

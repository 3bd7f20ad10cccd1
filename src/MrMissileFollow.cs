using UnityEngine;
using System.Collections;

//missile camera follows missile
[System.Serializable]
public class MrMissileFollow : MonoBehaviour
{
    public IEnumerator Start()
    {
        // Waits frame by frame until SetTarget supplies a missile.
        while (!target)
        {
            yield return null;
        }
        if (target)
        {
            // Stores the camera's offset in the missile's local space, so the camera keeps the
            // same view as the missile turns.
            localPos = target.InverseTransformPoint(myT.position);
        }
    }

    public Transform target;
    private Transform myT;
    private Vector3 localPos;

    public void Awake()
    {
        myT = transform;
    }

    // LaunchMissile hands on the missile it has just fired; the armour labels follow this camera.
    public void SetTarget(Rigidbody missile)
    {
        target = missile.transform;
        world2screen.cam = camera;
    }

    public void LateUpdate()
    {
        if (target)
        {
            myT.position = target.TransformPoint(localPos);
            myT.LookAt(target);
        }
        // Its missile has gone: the camera goes too, as the shell's cool camera does.
        else
        {
            Destroy(gameObject);
        }
    }
}

/*
 * Keeps an enemy projectile facing along its flight and lets other code remove it.
 */
using System;
using UnityEngine;

[Serializable]
public class CPUProjectileGameLogic : MonoBehaviour
{
    private object feedbackText;

    private object GameLogicController;

    private Transform myT;

    private Rigidbody myR;

    public void Awake()
    {
        GameLogicController = GameObject.Find("GameLogic");
        myT = transform;
        myR = rigidbody;
    }

    public void FixedUpdate()
    {
        if (myT && myR)
            myT.rotation = Quaternion.LookRotation(rigidbody.velocity);
    }

    public void ApplyDamage(object damage)
    {
        // Any damage, whatever its amount, destroys the whole hierarchy from the root down, not
        // only this object as DestroyItself does.
        Destroy(myT.root.gameObject);
    }

    public void DestroyItself()
    {
        Destroy(gameObject);
    }

    public void Main()
    {
    }
}

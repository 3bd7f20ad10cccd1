/*
 * Tracks an enemy turret's armour and reacts to hits. Damage arrives through ApplyDamage as a
 * plain number or through ApplyDamageFromPlayer as an indexed value holding a hit kind and an
 * amount. Both lower howMuchArmour and, on its first drop below zero, run the death steps: an
 * optional replacement dropship on difficulty 4, smoke at the smoker child, removal from
 * GameManager.cpuTurretTable, a HUD update and destruction of the root. Update swaps damage
 * textures as armour falls, and Start must have run before any death because it finds the objects
 * those steps use.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CPUTowerGameLogic : MonoBehaviour
{
    private object GameLogicController;

    private object DropShipCommand;

    private world2screen billboard;

    private Transform smoker;

    public int howMuchArmour;

    private int setSmudge;

    /// <summary>
    /// Marks which texture set is showing (100 full, 30 for armour 31 to 70, 70 for armour 30 or
    /// less) so Update only sends ChangeTexture when the band changes.
    /// </summary>
    private int damageTextApplied;

    /// <summary>
    /// Set on the first drop below zero so the death steps run once, even if more hits land before
    /// the object is gone.
    /// </summary>
    private bool amDead;

    public Transform smokerPrefab;

    public Transform dropshipPrefab;

    public Texture SnowTex;

    public Texture SnowTex30;

    public Texture SnowTex70;

    public Texture NormalTex;

    public Texture NormalTex30;

    public Texture NormalTex70;

    public CPUTowerGameLogic()
    {
        setSmudge = 0;
        damageTextApplied = 100;
        amDead = false;
        howMuchArmour = 100;
    }

    public void Awake()
    {
        if (GameManager.whichLevel == "SnowLevel")
        {
            gameObject.SendMessage("ChangeTexture", SnowTex);
        }
    }

    public void Start()
    {
        GameLogicController = GameObject.Find("GameLogic");
        DropShipCommand = GameObject.Find("DropshipCommand");
        // The death steps place the smoke and take the dropship's rotation from this child, so the
        // tower needs a child named smoker.
        smoker = transform.Find("smoker");
    }

    public void Update()
    {
        // Example: armour 45 falls in the middle band, so the 30 textures are sent once and
        // damageTextApplied becomes 30; later frames at 45 send nothing.
        if ((howMuchArmour >= 31) && (howMuchArmour <= 70))
        {
            if (damageTextApplied != 30)
            {
                if (GameManager.whichLevel == "SnowLevel")
                {
                    gameObject.SendMessage("ChangeTexture", SnowTex30);
                }
                else
                {
                    gameObject.SendMessage("ChangeTexture", NormalTex30);
                }
                damageTextApplied = 30;
            }
        }
        else if (howMuchArmour <= 30)
        {
            if (damageTextApplied != 70)
            {
                if (GameManager.whichLevel == "SnowLevel")
                {
                    gameObject.SendMessage("ChangeTexture", SnowTex70);
                }
                else
                {
                    gameObject.SendMessage("ChangeTexture", NormalTex70);
                }
                damageTextApplied = 70;
            }
        }
        else if ((howMuchArmour > 71) && (damageTextApplied != 100))
        {
            if (GameManager.whichLevel == "SnowLevel")
            {
                gameObject.SendMessage("ChangeTexture", SnowTex);
            }
            else
            {
                gameObject.SendMessage("ChangeTexture", NormalTex);
            }
            damageTextApplied = 100;
        }
    }

    public void LateUpdate()
    {
        // The field is static and shared by every tower, so after each frame it holds the armour
        // of whichever tower's LateUpdate ran last.
        world2screen.armour = howMuchArmour;
    }

    public void ApplyDamage(object damagePerHit)
    {
        bool callDropship = true;
        howMuchArmour = RuntimeServices.UnboxInt32(
            RuntimeServices.InvokeBinaryOperator("op_Subtraction", howMuchArmour, damagePerHit));
        // Armour of exactly zero still counts as alive: from 100, a hit of 100 leaves 0 and only a
        // further hit pushes it below zero.
        if (howMuchArmour < 0 && !amDead)
        {
            amDead = true;
            if (GameManager.sel_diff == 4 && GameManager.dropshipMax > 0)
            {
                // A replacement needs difficulty 4, dropships left and more than one listed
                // turret; a name already in replaceTurret gets no second dropship, and a new one
                // appears 150 units above the tower.
                if (GameManager.cpuTurretTable.Count > 1)
                {
                    if (GameManager.replaceTurret.length > 0)
                    {
                        for (int i = 0; i < GameManager.replaceTurret.length; i++)
                        {
                            if (RuntimeServices.EqualityOperator(GameManager.replaceTurret[i], name))
                            {
                                callDropship = false;
                            }
                        }
                    }
                    if (callDropship)
                    {
                        GameManager.dropshipMax = GameManager.dropshipMax - 1;
                        GameManager.replaceTurret.Push(name);
                        Vector3 position = new Vector3(transform.position.x, transform.position.y + 150,
                            transform.position.z);
                        Quaternion rotation = smoker.rotation;
                        Instantiate(dropshipPrefab, position, rotation);
                    }
                }
            }
            Instantiate(smokerPrefab, smoker.position, smoker.rotation);
            GameManager.cpuTurretTable.Remove(transform.name);
            UnityRuntimeServices.Invoke(GameLogicController, "SendMessage", new object[] { "TurretHUDDisplay" }, typeof(MonoBehaviour));
            Destroy(transform.root.gameObject);
        }
    }

    public void ApplyDamageFromPlayer(object damagePerHit)
    {
        bool callDropship = true;
        // Element 0 of damagePerHit set to 1 marks a radius hit, any other value a direct hit;
        // element 1 carries the amount used when neither nuke nor missile is active.
        if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(damagePerHit, "", new object[] { 0 }), 1))
        {
            GameManager.playWhichTurretSound = "radiusHit";
            GameManager.radiusblastHits = GameManager.radiusblastHits + 1;
        }
        else
        {
            GameManager.playWhichTurretSound = "directHit";
            GameManager.directHits = GameManager.directHits + 1;
        }

        // A nuke takes 70 from a radius hit and kills outright on a direct hit by setting armour
        // to -1; either way GameManager is told the nuke is spent.
        if (GameManager.nukeEnabled)
        {
            if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(damagePerHit, "", new object[] { 0 }), 1))
            {
                howMuchArmour = howMuchArmour - 70;
                GameManager.instance.DoneWithNuke();
            }
            else
            {
                howMuchArmour = -1;
                GameManager.instance.DoneWithNuke();
            }
        }
        else
        {
            // Missile damage is 50 for a radius hit or 80 for a direct one, and the flag is
            // cleared so only this hit uses it; from 100 armour, two direct missiles give 20 then
            // -60.
            if (GameManager.fromMissile)
            {
                if (RuntimeServices.EqualityOperator(
                    RuntimeServices.GetSlice(damagePerHit, "", new object[] { 0 }), 1))
                {
                    howMuchArmour = howMuchArmour - 50;
                }
                else
                {
                    howMuchArmour = howMuchArmour - 80;
                }
                GameManager.fromMissile = false;
            }
            else
            {
                howMuchArmour = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction",
                    howMuchArmour, RuntimeServices.GetSlice(damagePerHit, "", new object[] { 1 })));
            }
        }
        // As in ApplyDamage, amDead keeps a later hit from repeating the death steps.
        if (howMuchArmour < 0 && !amDead)
        {
            amDead = true;
            GameManager.playWhichTurretSound = "turretDestroyed";
            GameManager.instance.GameScoring();
            // Unlike ApplyDamage, this path asks only for at least one listed turret before
            // sending a replacement.
            if ((GameManager.sel_diff == 4) && (GameManager.dropshipMax > 0) && ((GameManager.cpuTurretTable.Count) > 0))
            {
                if ((GameManager.replaceTurret.length) > 0)
                {
                    for (int i = 0; i < GameManager.replaceTurret.length; i++)
                    {
                        if (RuntimeServices.EqualityOperator(GameManager.replaceTurret[i], name))
                        {
                            callDropship = false;
                        }
                    }
                }
                if (callDropship)
                {
                    GameManager.dropshipMax = GameManager.dropshipMax - 1;
                    GameManager.replaceTurret.Push(name);
                    Vector3 position = new Vector3(transform.position.x, transform.position.y + 150,
                        transform.position.z);
                    Quaternion rotation = smoker.rotation;
                    Instantiate(dropshipPrefab, position, rotation);
                }
            }
            GameManager.enemiesDestroyed = GameManager.enemiesDestroyed + 1;
            Instantiate(smokerPrefab, smoker.position, smoker.rotation);
            // Destroy takes effect at the end of the frame, so the table removal and HUD message
            // after it still run.
            Destroy(transform.root.gameObject);
            GameManager.cpuTurretTable.Remove(transform.name);
            UnityRuntimeServices.Invoke(GameLogicController, "SendMessage", new object[] { "TurretHUDDisplay" }, typeof(MonoBehaviour));
        }
    }

    public int ReturnDamageAmount()
    {
        // Returns the remaining armour, which is negative once the tower has died.
        return howMuchArmour;
    }

    public void Main()
    {
    }
}

/*
 * Runs a computer-controlled turret. It picks a target, which is either the player or another
 * object whose name contains "cpuTurret". It then aims, sets barrel pitch and muzzle velocity,
 * fires a rigidbody shell, and on impact sends direct or blast damage to whatever was hit. The
 * target selectors fill turretToKill and turretsName, which aiming, velocity setup and firing all
 * read. FireProjectile sets projectileShot and ExplosionPoint clears it, and Update only invokes
 * controlState while it is false, so one shell is in flight at a time. TurretExistStill resets the
 * candidate lists and hit tracking once the target object is gone.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public partial class CPUTurretAI : MonoBehaviour
{	// class declarations
	/// <summary>
	/// Read from GameManager once, when the component is created; it scales every velocity band in
	/// FireProjectile "hunt" and SetInitialVelocityForFirstShot.
	/// </summary>
	private float dumbness = GameManager.cpuDumbness;
	private float huntDelay = 1;
	private Transform turretChild,barrelChild,shootFrom;
	private Rigidbody instantiatedProjectile;
	/// <summary>
	/// foundTurrets and foundTurretsName are parallel: index i holds the position and the name of
	/// the same collider, so they are pushed and cleared together.
	/// </summary>
	private Array usedPositions = new Array();
	private Array foundTurrets = new Array();
	private Array foundTurretsName = new Array();
	// velocity stuff
	private object velocityText;
	/// <summary>
	/// Bounds for FireProjectile "random"; SetInitialVelocityForFirstShot overwrites both.
	/// </summary>
	private float minMuzzleVelocity = 10;
	private float maxMuzzleVelocity = 65;
	private float muzzleVelocity;
	private float prevMuzzleVelocity;
	// gun stuff
	private int startTurretHeading = 0;
	private object distToImpact,lastDistToImpact;
	// turn checking stuff
	private bool hitWater = false;
	private int hitWaterCounter = 0;
	private int targetAngle = 0;
	private bool hitTarget=false;
	private int hitCount = 0;
	private float lastAngleUsed = 0.0f;
	private bool beginHunt = false;
	private bool firing = false;
	private bool timeToKill = false;
	private bool projectileShot = false;
	private Vector3 turretToKill;
	private string turretsName;
	// random vars
	private object rot, n;
	private float pitch;
	private Vector3 hitPnt;
	private int rNum;
	// public vars
	public int shotDamage = 34;
	public int radiusDamage = 10;
	public float maxAngle;
	public float minAngle;
	public Rigidbody projectile;
	public float projectileBlastRadius = 2;
	public float shotDelay = 2;
	public int fixedRotateRange = 4;	// default constant rotation range
	// check for locals
	private bool checkedLocal = false;
	// authorize targeting
	private bool selectPlayer = true;
	// control state
	private System.Delegate controlState;
	private System.Action targetSelectState;
	// control what to kill
	private float nextFire = 0;
	
	// get local turret parts
	public void Awake()
	{
		// Paths are relative to this object; SetPitch, FireProjectile and SetTurretRotation depend
		// on the parts found here.
		turretChild = transform.Find("turret");
		barrelChild = transform.Find("turret/barrel");
		shootFrom = transform.Find("turret/barrel/shootFrom");		
	}
	
	public void Update()
	{
		// A sel_diff of 0 stops the AI from firing, and FireProjectile checks the same value.
		if(timeToKill && GameManager.sel_diff != 0)
		{
			if(Time.time > nextFire)
			{
				// The delay window is used up even when a shell is still in flight. With shotDelay
				// 2, a blocked tick at 5.1 s means the next try comes after 7.1 s.
				nextFire = Time.time + shotDelay;
				if(!projectileShot)
					controlState.DynamicInvoke();
			}
		}
	}
	
	public void SetTargetSelectState(object who)
	{
		// Any value other than "player", null included, selects FindUsATurret.
		if(object.Equals(who, "player"))
			targetSelectState = FindThePlayerAndKillTheBastard;
		else		
			targetSelectState = FindUsATurret;
	}
	
	public void FindThePlayerAndKillTheBastard()
	{		
		// Requires an active object named "Player" in the scene.
		var fp = GameObject.Find("Player");
		turretsName = fp.gameObject.transform.name;
		turretToKill = fp.gameObject.transform.position;
	}
	
	public void FindUsATurret()
	{
		// find a close turret
		var str = "cpuTurret";
		Collider[] locals;
		string lname;
		
		// The 55-unit scan around this turret runs once; later calls skip it because checkedLocal
		// stays true.
		if(!checkedLocal)
		{
			locals = Physics.OverlapSphere(transform.position,55);
			for(int x=0; x<locals.Length; x++)
			{			
				lname = locals[x].name;
				if(lname == "Player")
				{
					foundTurrets.Push(locals[x].transform.position);
					foundTurretsName.Push(lname);
				}
				else
					if(lname.IndexOf(str) > -1 && lname != transform.name)
					{
						foundTurrets.Push(locals[x].transform.position);
						foundTurretsName.Push(lname);
					}
			}
			
			checkedLocal = true;
		}
		
		// When nothing is known, the code scans a 210-unit sphere around the world origin. Because
		// checkedLocal stays true, this wide scan is what runs after TurretExistStill clears the
		// lists.
		if(foundTurrets.length == 0)
		{
			locals = Physics.OverlapSphere(Vector3.zero,210);
		
		for(int x=0; x<locals.Length; x++)
		{			
			lname = locals[x].name;
			if(lname == "Player")
			{
				foundTurrets.Push(locals[x].transform.position);
				foundTurretsName.Push(lname);
			}
			else
				if(lname.IndexOf(str) > -1 && lname != transform.name)
				{
					foundTurrets.Push(locals[x].transform.position);
					foundTurretsName.Push(lname);
				}
		}
		}
		
		if(foundTurrets.length > 0)
		{
			// The int overload of Random.Range excludes its upper bound, so with 3 candidates rNum
			// is 0, 1 or 2.
			rNum = Random.Range(0,foundTurrets.length);			
			if(rNum > foundTurrets.length)
				rNum = foundTurrets.length;
			turretsName = (string)foundTurretsName[rNum];
			turretToKill = (Vector3)foundTurrets[rNum];		
		}
		else
		{
		// With no candidates at all, the code falls back to the player if one exists; otherwise
		// the previous target is kept.
		var p = GameObject.Find("Player");
		if(p)
		{
			turretsName = p.name;
			turretToKill = p.transform.position;
		}
	}
	}
	
	public void SetPitch(object how,object tweak)
	{				
		switch(how as string)
		{				
			case "optimal":
				// 315 degrees on x tilts the forward axis 45 degrees upward. shootFrom copies the
				// barrel's x angle so the shell leaves along the barrel.
				barrelChild.eulerAngles = new Vector3(315,barrelChild.eulerAngles.y,barrelChild.eulerAngles.z);
				shootFrom.eulerAngles = new Vector3(barrelChild.eulerAngles.x,shootFrom.eulerAngles.y,shootFrom.eulerAngles.z);				
			break;
			
			case "random":
					// minAngle is read as a negative tilt. With minAngle -30, mx is 330 and the
					// pitch falls between 330 and 360, up to 30 degrees above level.
					var mx = 360 + minAngle;
					pitch = Random.Range(mx,360f);
					if(barrelChild.transform != null)
					{
					
					barrelChild.eulerAngles = new Vector3(pitch,barrelChild.eulerAngles.y,barrelChild.eulerAngles.z);				
					shootFrom.eulerAngles = new Vector3(barrelChild.eulerAngles.x,shootFrom.eulerAngles.y,shootFrom.eulerAngles.z);
					}
					
			break;
			
			case "adjust":															
					// Adds the signed tweak to the current pitch; tweak may be any value
					// Convert.ToSingle accepts.
					barrelChild.eulerAngles = new Vector3(barrelChild.eulerAngles.x+System.Convert.ToSingle(tweak),barrelChild.eulerAngles.y,barrelChild.eulerAngles.z);
					shootFrom.eulerAngles = new Vector3(barrelChild.eulerAngles.x,shootFrom.eulerAngles.y,shootFrom.eulerAngles.z);										
			break;
		}	
	}
	
	public void FireProjectile(object mode)
	{
		if(GameManager.sel_diff != 0)
		{
		// "march" keeps the previous muzzleVelocity. An unrecognized mode still fires at the
		// current velocity.
		switch (mode as string)
		{
			case "random":						
				projectileShot = true;					
				muzzleVelocity = Random.Range(minMuzzleVelocity,maxMuzzleVelocity);
				break;
			
			case "hunt":
				float lookMax;
				float lookMin;
				projectileShot = true;
				// Only the target is flattened to y=0, so this turret's height still adds to the
				// distance. At tdist 60 the 50–70 band gives 15 to 25 times dumbness.
				var tdist = Vector3.Distance(new Vector3(turretToKill.x,0,turretToKill.z),transform.position);												
				if(tdist >= 70)
				{					
					lookMax = 30 * dumbness;
					lookMin = 20 * dumbness;
				}
				else
				{							
					if(tdist >= 50)
					{
						lookMax = 25 * dumbness;
						lookMin = 15 * dumbness;
					}
					else
					{								
							if(tdist >= 30)
							{
								lookMax = 20 * dumbness;
								lookMin = 10 * dumbness;
							}
							else
							{
								lookMax = 15 * dumbness;
								lookMin = 5 * dumbness;
							}
					}
				}
				muzzleVelocity=Random.Range(lookMin,lookMax);
				break;
			
			case "march":
				projectileShot = true;
				break;
			}
			
			
			instantiatedProjectile=(Rigidbody)Instantiate(projectile,shootFrom.position,shootFrom.rotation);
			
			instantiatedProjectile.rigidbody.freezeRotation = true;
			
			// ignore it hitting barrelChild
			Physics.IgnoreCollision(instantiatedProjectile.collider,barrelChild.collider);						
			// Velocity points along shootFrom's forward axis, so pitch and yaw together set the
			// trajectory.
			instantiatedProjectile.velocity= shootFrom.TransformDirection(new Vector3(0,0,muzzleVelocity));				
			instantiatedProjectile.SendMessage("StoreParentName",transform.name);
		}
	}
	
	public void ExplosionPoint(Collision collision)
	{	// store impact point
		// Only the first contact point is used, both for the blast centre and for the branch
		// choice.
		hitPnt = collision.contacts[0].point;	
		var done = false;
		var blastDone = false;
		// A leading 0 marks direct damage; blast damage sends 1 in the same slot.
		var damageArray = new Array(0,shotDamage);
		
		var colName = collision.collider.name;
		// Every branch sets blastDone, so the loop always runs exactly one pass.
		while(!blastDone)
		{
			if(!done)
			{
				// if player hit
				if(colName == "Player")
				{				
					// The player receives the array [0, shotDamage]; turrets receive the plain
					// damage number.
					collision.collider.SendMessage("ApplyDamageToPlayer",damageArray);							
					hitTarget = true;
					ShakePlayerCamera();					
					blastDone = true;						
				} // hit another turret							
				else
				{					
					if(colName.IndexOf("cpuTurret") > -1)
					{																	
						collision.collider.SendMessage("ApplyDamage",shotDamage);
						hitTarget = true;
						blastDone = true;
					}
						else	// not hit anything
						{
							// BlastRadiusHit returns at most one name, so splash damage reaches a
							// single object.
							string n = BlastRadiusHit(hitPnt);
							if(n != null)						
							{
								ApplyBlastDamage(n);
							}
							blastDone = true;
						}					
				}			
			}
		}	
		hitCount++;	
		// Clearing this lets Update fire again on its next delay window.
		projectileShot = false;	
	}
	
	public void HasNoWind()
	{
		StartCoroutine(KillATurret(false));
	}
	
	public void HasWind()
	{
		StartCoroutine(KillATurret(true));
	}
	
	public bool TurretExistStill()
	{
		var th = GameObject.Find(turretsName);
		if(th != null)
		return true;
		else
		{
			// Emptying the lists makes the next FindUsATurret call rescan, and resetting hit
			// tracking lets CheckHitDistanceAndAdjustPitch adjust again.
			foundTurrets.Clear();
			foundTurretsName.Clear();
			hitCount = 0;
			hitTarget = false;
			return false;
		}
	}
		
	public void StoreHuntTime(object delay)
	{
		huntDelay = System.Convert.ToSingle(delay);
	}
	
	public string BlastRadiusHit(object hitPos)
	{
		var str = "cpuTurret";
		// The first collider in OverlapSphere order that is the player, or another turret by name,
		// wins; the result is null when nothing qualifies.
		Collider[] blasts = Physics.OverlapSphere((Vector3)hitPos,projectileBlastRadius);
		foreach(Collider bz in blasts)		
		{
			if(bz.gameObject.name == "Player")
			{
				return bz.gameObject.name;
			}
			else
				if(bz.gameObject.name.IndexOf(str) > -1 && bz.gameObject.name != transform.name)
				{					
					return bz.gameObject.name;					
				}
		}
		return null;
	}
	
	public void ApplyBlastDamage(object turretName)
	{
		// A leading 1 marks blast damage for the player's handler, as opposed to the 0 sent on a
		// direct hit.
		var radDamage = new Array(1,radiusDamage);		
		// The named object must still exist and carry the matching logic component.
		var ff = GameObject.Find((string)turretName);
		
		if(object.Equals(turretName, "Player"))
		{
			var p = ff.gameObject.GetComponent<TurretGameLogic>();
			p.ApplyDamageToPlayer(radDamage);
			ShakePlayerCamera();
		}
		else
		{
			var p = ff.gameObject.GetComponent<CPUTowerGameLogic>();
			p.ApplyDamage(radiusDamage);
		}
		
	}
	
	public void ShakePlayerCamera()
	{				
		// Requires a Player/PanoCamera child that has a CameraShake component.
		var obj = GameObject.Find("Player/PanoCamera");
		var script = obj.gameObject.GetComponent<CameraShake>();
		script.SetHit();
	}
	
	public void CheckHitDistanceAndAdjustPitch(object num)
	{				
		// The code adjusts only after a miss and when the velocity changed by at most 4, after
		// rounding.
		var s = Mathf.Round(ToPositive(prevMuzzleVelocity - muzzleVelocity));
		if(!hitTarget && s <= 4)			
		{			
			// adjust stuff
			SetPitch("adjust",num);				
			var absMinAngle = ToPositive(minAngle);
			// Velocity grows by |num|/|minAngle|, so minAngle must be nonzero. For example, num 3
			// and minAngle -30 give kt 0.1, so velocity 20 becomes 22.
			var kt = ToPositive(num) / absMinAngle;															
			muzzleVelocity *= (1+kt);											
		}
	}
	
	public void SetInitialVelocityForFirstShot()
	{
		// pseudo random initial muzzle velocity based on distance
		var distToTurret = Vector3.Distance(turretToKill,transform.position);		
		if(distToTurret >= 70)
		{			
			maxMuzzleVelocity = 55 * dumbness;
			minMuzzleVelocity = 35 * dumbness;
		}
		else
		{
			if(distToTurret >= 50)
			{
				maxMuzzleVelocity = 35 * dumbness;
				minMuzzleVelocity = 20 * dumbness;
			}
			else
			{
				if(distToTurret >= 30)
				{
					maxMuzzleVelocity = 25 * dumbness;
					minMuzzleVelocity = 15 * dumbness;
				}
				else
				{
					maxMuzzleVelocity = 20 * dumbness;
					minMuzzleVelocity = 5 * dumbness;
				}
			}
		}
	}
	
	public void SetTurretRotation()
	{
		Vector3 target;
		// Using this turret's own y in LookAt limits the turn to yaw.
		transform.LookAt(new Vector3(turretToKill.x,transform.position.y,turretToKill.z));
		
		// see if there's a mountain in the way
		barrelChild.SendMessage("CheckForBlockingMountain");
		
		target = turretToKill - barrelChild.transform.position;					
		var forward = barrelChild.transform.TransformDirection(Vector3.forward);
		// The angle is in whole degrees, truncated, between 0 and 180, measured between the
		// barrel's forward axis and the line to the target.
		targetAngle = (int)Vector3.Angle(target, forward);
	}
	
	public float ToPositive(object number)
	{
		// Throws if the value cannot be converted to a float.
		return Mathf.Abs(System.Convert.ToSingle(number));
	}
	
	public float ToNegative(object number)
	{
		// The result is always zero or negative.
		return Mathf.Abs(System.Convert.ToSingle(number)) * -1;
	}	
}

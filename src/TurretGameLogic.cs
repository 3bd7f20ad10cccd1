/*
 * Runs the player turret: each frame it turns the current armour into a barrel-smudge level and a
 * damage texture, sending each only when its band changes, regenerates armour while megahealth is
 * on, handles the shield and HUD keys, and keeps the noise cameras on after death.
 * ExplosionPointPlayer sorts what a player shot hit by collider name and updates the static
 * GameManager fields for time, score, counters, pickups and the next turret sound, falling back to
 * a blast-radius search. ApplyDamage, ApplyDamageToPlayer and ApplyBlastDamage lower armour,
 * refresh the health display and, once armour drops below zero, switch to spectator cameras and
 * destroy the turret's root object.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TurretGameLogic : MonoBehaviour
{
	/// <summary>
	/// Seconds gathered toward the next regeneration tick; reset to 0 each time it passes 1.
	/// </summary>
	private float arm = 0;
	private GameObject GameLogicController;
	private GameObject MainPanoCamera;
	private GameObject NoiseCamera;
	private GameObject NoiseCamera2;
	private GameObject HelpText;
	private GameObject barrelSmudgeGUI;
	/// <summary>
	/// Last shield instance created by activateShields.
	/// </summary>
	private object shieldclone;
	/// <summary>
	/// Contact point of the last shot, kept as a boxed Vector3 for the blast-radius check.
	/// </summary>
	private object hitPnt;
	private object hitCount;
	/// <summary>
	/// Copy of GameManager.sel_diff; the checks below expect 1 to 4, with 0 also handled in the
	/// missile branch.
	/// </summary>
	private object diffculty;
	private bool projectileShot = false;
	private GameObject playerHealthGUI;
	/// <summary>
	/// Last smudge level sent (0 to 10); starting at 0 matches full armour, so no message goes out
	/// until armour falls below 95.
	/// </summary>
	private int setSmudge = 0;
	/// <summary>
	/// Last damage-texture band sent: 100, 30 or 70. Starting at 100 means no texture is sent while
	/// armour stays at 71 or more, so the one set in Awake stays.
	/// </summary>
	private int damageTextApplied = 100;
	public Transform playerShield;
	/// <summary>
	/// Drops on damage and can go negative; a value below 0 ends the game.
	/// </summary>
	public int howMuchArmour = 100;
	/// <summary>
	/// Sent as the second element of the hit array to a turret hit directly.
	/// </summary>
	public int shotDamage = 34;
	public int radiusDamage = 10;
	/// <summary>
	/// Radius of the overlap sphere used by BlastRadiusHit.
	/// </summary>
	public float projectileBlastRadius = 2;
	public Texture SnowTex;
	public Texture SnowTex30;
	public Texture SnowTex70;
	public Texture NormalTex;
	public Texture NormalTex30;
	public Texture NormalTex70;
	public Camera myCamera;
	
	public void Awake()
	{
		// Only the snow level swaps the base texture here; other levels keep the texture the
		// object already has.
		if (GameManager.whichLevel == "SnowLevel") 
		{
			gameObject.SendMessage("ChangeTexture", SnowTex);
		}
	}
	
	public void Start()
	{
		if (GameManager.DEMO == true) howMuchArmour = 100;
		// Found by name or path; if any is absent, Find returns null and the first call on that
		// object throws.
		GameLogicController = GameObject.Find("GameLogic");
		MainPanoCamera = GameObject.Find("MainPanoCamera");
		playerHealthGUI = GameObject.Find("GUI/playerHealth");
		NoiseCamera = GameObject.Find("GUI/noiseCamera");
		NoiseCamera2 = GameObject.Find("GUI/noiseCamera2");
		HelpText = GameObject.Find("GUI/onlineHelp");
		barrelSmudgeGUI = GameObject.Find("GUI/barrelSmudgeGUI");
		// Integer division picks the frame: armour 100 gives 100/5+1 = 21, armour 42 gives 8+1 =
		// 9.
		playerHealthGUI.SendMessage("SetHealthTexture", howMuchArmour / 5 + 1);
	}
	
	public void Update()
	{
		// Bands of ten map armour to smudge levels: 95 and up is 0, 85 to 94 is 1, down to 15 to
		// 24 as 8 and 10 to 14 as 9; each level is sent once when reached.
		if (howMuchArmour >= 95)
		{
			if (setSmudge != 0)
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 0);
				setSmudge = 0;
			}
		}
		else if (howMuchArmour >= 85 && howMuchArmour <= 94)
		{
			if (setSmudge != 1)
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 1);
				setSmudge = 1;
			}
		}
		else if (howMuchArmour >= 75 && howMuchArmour <= 84)
		{
			if (setSmudge != 2)
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 2);
				setSmudge = 2;
			}
		}
		else if (howMuchArmour >= 65 && howMuchArmour <= 74)
		{
			if (setSmudge != 3)
			{				
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 3);
				setSmudge = 3;
			}
		}
		else if (howMuchArmour >= 55 && howMuchArmour <= 64)
		{
			if (setSmudge != 4)
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 4);
				setSmudge = 4;
			}
		}
		else if (howMuchArmour >= 45 && howMuchArmour <= 54)
		{
			if (setSmudge != 5)
			{				
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 5);
				setSmudge = 5;
			}
		}
		else if (howMuchArmour >= 35 && howMuchArmour <= 44)
		{
			if (setSmudge != 6)
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 6);
				setSmudge = 6;
			}
		}
		else if (howMuchArmour >= 25 && howMuchArmour <= 34)
		{
			if (setSmudge != 7)
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 7);
				setSmudge = 7;
			}
		}
		else if (howMuchArmour >= 15 && howMuchArmour <= 24)
		{
			if (setSmudge != 8)
			{
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 8);
				setSmudge = 8;
			}
		}
		else if (howMuchArmour >= 10 && howMuchArmour <= 14)
		{
			if (setSmudge != 9)
			{				
				barrelSmudgeGUI.SendMessage("SetCameraSmudge", 9);
				setSmudge = 9;
			}
		}	
		else if (setSmudge != 10)
		{				
			barrelSmudgeGUI.SendMessage("SetCameraSmudge", 10);
			setSmudge = 10;
		}
		
		// Three disjoint bands: 71 and up uses the clean texture, 31 to 70 the 30 set, 30 and
		// below the 70 set, each picked for the current level.
		if (howMuchArmour >= 31 && howMuchArmour <= 70)
		{
			if (damageTextApplied != 30)
			{
				if (GameManager.whichLevel == "SnowLevel")
				{
					gameObject.SendMessage("ChangeTexture", SnowTex30);
				}
				else gameObject.SendMessage("ChangeTexture", NormalTex30);	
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
				else gameObject.SendMessage("ChangeTexture", NormalTex70);
				damageTextApplied = 70;
			}
		}
		else if (howMuchArmour >= 71)
		{													
			if (damageTextApplied != 100)
			{
				if (GameManager.whichLevel == "SnowLevel")
				{
					gameObject.SendMessage("ChangeTexture", SnowTex);
				}
				else gameObject.SendMessage("ChangeTexture", NormalTex);	
				damageTextApplied = 100;
			}
		}
		
		// Adds 2 armour each time more than one second of frame time has gathered, only while
		// megahealth is on and armour is under 100; at 60 fps that is about every 61 frames.
		if (GameManager.megahealthAvailable == true && howMuchArmour < 100)
		{
			arm = (arm + Time.deltaTime);
			if (arm > 1)
			{
				arm = 0;
				howMuchArmour = checked( howMuchArmour + 2);
				SetGUITextureDisplay(howMuchArmour);
			}
		}
		
		// Needs a shield on hand and none active; activateShields sets shieldState, so further
		// presses do nothing until that flag is cleared.
		if (Input.GetButtonUp("EnableShields") && GameManager.shieldAvailable == true && GameManager.shieldState == false)
		{
			activateShields();
		}
			
		// Flips the HUD setting between 0 and 1 and stores it in PlayerPrefs so it outlasts the
		// session.
		if (Input.GetButtonUp("Info"))
		{
			if (GameManager.go_hud != 0)
			{
				GameManager.go_hud = 0;
			}
			else GameManager.go_hud = 1;
			PlayerPrefs.SetInt("go_hud", GameManager.go_hud);
		}
		
		// Once the player is dead, either noise camera found off is turned back on.
		if (GameManager.playerDead == true && NoiseCamera.camera.enabled == false) 
		{	
			NoiseCamera.camera.enabled = true;
		}
		if (GameManager.playerDead == true && NoiseCamera2.camera.enabled == false) 
		{	
			NoiseCamera2.camera.enabled = true;
		}
	}
	
	/// <summary>
	/// Expects at least one contact point, since it reads the first element of the contacts array.
	/// </summary>
	public void ExplosionPointPlayer(Collision collision)

	{	
		hitPnt = collision.contacts[0].point;
		// Hit array of [type flag, damage]; a direct hit sends flag 0, while ApplyBlastDamage
		// sends 1.
		UnityScript.Lang.Array hit = new UnityScript.Lang.Array( new object[] {0, shotDamage});
		string hitType = collision.collider.name;
		// Matching is by substring of the collider's name; these fragments only decide whether the
		// impact sound plays, separately from the branches below.
		if (hitType.IndexOf("Bunker") > -1 || hitType.IndexOf("shield") > -1 || hitType.IndexOf("missle") > -1  || hitType.IndexOf("health") > -1)
		{
			if (GameManager.instance.can_sfx())
			{ 			
				audio.Play();
			}
		}
		// The branches are tested in order and the first match wins, so a name with "turret" in it
		// is treated as a turret even if it also holds a bunker fragment.
		if (hitType.IndexOf("cpuTurret") > -1 || hitType.IndexOf("barrel") > -1 || hitType.IndexOf("turret") > -1)
		{
			// Calls SendMessage on the hit object's root transform, so every script on that root
			// gets ApplyDamageFromPlayer.
			UnityRuntimeServices.Invoke(Boo.Lang.Runtime.RuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.GetProperty(collision.collider, "transform"), "root"), "SendMessage", new object[]
				{
					"ApplyDamageFromPlayer",
					hit
				}, typeof(MonoBehaviour));
			// Difficulty n from 1 to 4 adds 10×n seconds and 250×n score; any other value adds
			// nothing, though the score is still redrawn.
			diffculty = GameManager.sel_diff;
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 1))
			{	
				GameManager.timeLeft = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 10);
				GameManager.gameScore = checked( GameManager.gameScore + 250);
			}
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 2))
			{
				GameManager.timeLeft = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 20);
				GameManager.gameScore = checked( GameManager.gameScore + 500);
			}
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 3))
			{
				GameManager.timeLeft = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 30);
				GameManager.gameScore = checked( GameManager.gameScore + 750);
			}			
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 4))
			{
				GameManager.timeLeft = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 40);
				GameManager.gameScore = checked( GameManager.gameScore + 1000);
			}	
			GameManager.instance.DisplayScore();
		}
		else if (hitType.IndexOf("healthBunker") > -1)
		{
			howMuchArmour = 100;
			SetGUITextureDisplay(howMuchArmour);
			GameManager.timeLeft = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 30);
			GameManager.bunkerHDestroyed = checked( GameManager.bunkerHDestroyed + 1);
			diffculty = GameManager.sel_diff;
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 1)) GameManager.gameScore = checked( GameManager.gameScore + 200);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 2)) GameManager.gameScore = checked( GameManager.gameScore + 400);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 3)) GameManager.gameScore = checked( GameManager.gameScore + 600);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 4)) GameManager.gameScore = checked( GameManager.gameScore + 800);
			GameManager.instance.DisplayScore();
			if(GameManager.instance.can_sfx())
				{ 
					GameManager.playWhichTurretSound = "armourRestored";
				}
		}
		else if (hitType.IndexOf("nukeBunker") > -1)
		{	
			GameManager.timeLeft = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 30);
			GameManager.nukeAvailable = checked( GameManager.nukeAvailable + 1);
			GameManager.bunkerMDestroyed = checked( GameManager.bunkerMDestroyed + 1);
			GameManager.instance.SetMegaBlastIcon(GameManager.nukeAvailable);
			diffculty = GameManager.sel_diff;
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 1)) GameManager.gameScore = checked( GameManager.gameScore + 200);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 2)) GameManager.gameScore = checked( GameManager.gameScore + 400);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 3)) GameManager.gameScore = checked( GameManager.gameScore + 600);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 4)) GameManager.gameScore = checked( GameManager.gameScore + 800);
			GameManager.instance.DisplayScore();
			GameManager.playWhichTurretSound = "nukeAquired";
		}
		else if (hitType.IndexOf("missile") > -1)
		{	
			GameManager.timeLeft = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 30);
			GameManager.bunkerMiDestroyed = checked( GameManager.bunkerMiDestroyed + 1);
			diffculty = GameManager.sel_diff;
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 0)) GameManager.missileAvailable = 6;
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 1))
			{
				GameManager.gameScore = checked( GameManager.gameScore + 200);
				GameManager.missileAvailable = 5;
			}
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 2))
			{
				GameManager.gameScore = checked( GameManager.gameScore + 400);
				GameManager.missileAvailable = 4;
			}
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 3))
			{
				GameManager.gameScore = checked( GameManager.gameScore + 600);
				GameManager.missileAvailable = 3;
			}
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 4))
			{
				GameManager.gameScore = checked( GameManager.gameScore + 800);
				GameManager.missileAvailable = 3;
			}
			GameManager.instance.SetMissileIcon(GameManager.missileAvailable);
			GameManager.instance.DisplayScore();
			GameManager.playWhichTurretSound = "missilesAquired";
		}
		else if (hitType.IndexOf("megaHealth") > -1)
		{
			GameManager.timeLeft = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 60);
			GameManager.megahealthAvailable = true;
			GameManager.bunkerMHDestroyed = checked( GameManager.bunkerMHDestroyed + 1);
			diffculty = GameManager.sel_diff;
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 1)) GameManager.gameScore = checked( GameManager.gameScore + 200);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 2)) GameManager.gameScore = checked( GameManager.gameScore + 400);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 3)) GameManager.gameScore = checked( GameManager.gameScore + 600);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 4)) GameManager.gameScore = checked( GameManager.gameScore + 800);
			GameManager.instance.DisplayScore();
			GameManager.playWhichTurretSound = "megahealthEnabled";
		}
		else if (hitType.IndexOf("bonusBunker") > -1 || hitType.IndexOf("dish") > -1)
		{				
			GameManager.timeLeft = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 40);
			GameManager.bunkerCDestroyed = checked( GameManager.bunkerCDestroyed + 1);
			diffculty = GameManager.sel_diff;
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 1)) GameManager.gameScore = checked( GameManager.gameScore + 3000);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 2)) GameManager.gameScore = checked( GameManager.gameScore + 5000);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 3)) GameManager.gameScore = checked( GameManager.gameScore + 7000);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 4)) GameManager.gameScore = checked( GameManager.gameScore + 9000);
			GameManager.instance.DisplayScore();
			GameManager.playWhichTurretSound = "wellDone";
		}
		else if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", Boo.Lang.Runtime.RuntimeServices.Invoke(Boo.Lang.Runtime.RuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.GetProperty(collision.collider, "transform"), "root"), "name"), "IndexOf", new object[]
			{
				"omber"
			}), -1)))
		{
			GameManager.timeLeft = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 40);
			diffculty = GameManager.sel_diff;
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 1)) GameManager.scoreBombers = checked( GameManager.scoreBombers + 1000);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 2)) GameManager.scoreBombers = checked( GameManager.scoreBombers + 2000);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 3)) GameManager.scoreBombers = checked( GameManager.scoreBombers + 3000);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 4)) GameManager.scoreBombers = checked( GameManager.scoreBombers + 4000);
			GameManager.instance.DisplayScore();
			GameManager.playWhichTurretSound = "wellDone";
			GameManager.bombersDestroyed = checked( GameManager.bombersDestroyed + 1);
		}
		else if (hitType.IndexOf("drop") > -1)
		{
			GameManager.timeLeft = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 40);
			GameManager.dropshipsDestroyed = checked( GameManager.dropshipsDestroyed + 1);
			GameManager.scoreDropships = checked( GameManager.scoreDropships + 2000);
			GameManager.instance.DisplayScore();
			GameManager.playWhichTurretSound = "wellDone";
		}
		else if (hitType.IndexOf("shield") > -1)
		{
			GameManager.timeLeft = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", GameManager.timeLeft, 10);
			GameManager.bunkerSDestroyed = checked( GameManager.bunkerSDestroyed + 1);
			diffculty = GameManager.sel_diff;
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 1)) GameManager.gameScore = checked( GameManager.gameScore + 100);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 2)) GameManager.gameScore = checked( GameManager.gameScore + 200);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 3)) GameManager.gameScore = checked( GameManager.gameScore + 400);
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 4)) GameManager.gameScore = checked( GameManager.gameScore + 800);
			GameManager.shieldAvailable = true;
			GameManager.instance.DisplayScore();
			GameManager.playWhichTurretSound = "shieldAquired";
		}
		else
		{
			string name = BlastRadiusHit((Vector3)hitPnt);
			if (name != null)
			{
				ApplyBlastDamage(name);
				GameManager.instance.DisplayScore();
			}
			else if (GameManager.nukeEnabled == true)
			{
				GameManager.instance.DoneWithNuke();
			}
		}
	}
	
	/// <summary>
	/// Spawns the shield at the turret's position and rotation; setting shieldState stops Update
	/// from spawning another.
	/// </summary>
	public void activateShields()
	{
		shieldclone = UnityEngine.Object.Instantiate(playerShield, transform.position, transform.rotation);
		GameManager.shieldState = true;
		GameManager.playWhichTurretSound = "shieldEnabled";
	}
	
	public void ApplyDamage(int damage)
	{
		// Raw damage with no scaling; throws OverflowException only if the subtraction leaves the
		// int range.
		howMuchArmour = checked( howMuchArmour - damage);
		SetGUITextureDisplay(howMuchArmour);
		// Armour of exactly 0 still counts as alive; only a negative value ends the game.
		if (howMuchArmour < 0)

		{
			MainPanoCamera.camera.enabled = true;
			NoiseCamera.camera.enabled = true;
			NoiseCamera2.camera.enabled = true;
			HelpText.guiText.enabled = true;
			HelpText.guiText.text = "Use your mouse to orbit the playing arena to watch the outcome of the game.\nOr hit Escape to end the game now.";
			GameManager.playerDead = true;
			GameManager.instance.DisplayScore();
			// Destroys the whole root, which holds this turret; the Destroy takes effect at the
			// end of the frame.
			UnityEngine.Object.Destroy(this.transform.root.gameObject);
		}	
		else GameManager.instance.DisplayScore();
	}
	
	/// <summary>
	/// hitType is read as an indexable pair [type flag, damage], the same layout as the hit arrays
	/// built in this file.
	/// </summary>
	public void ApplyDamageToPlayer(object hitType)
	{
		// Flag 1 costs more: full damage, or half at difficulty 1, and 100 score; any other flag
		// costs half damage, or a third at difficulty 1, and 50 score. A hit of 34 at half is 34/2
		// = 17 armour.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Boo.Lang.Runtime.RuntimeServices.GetSlice(hitType, "", new object[]{0}), 1))
		{
			if (GameManager.sel_diff == 1)
			{
				howMuchArmour = checked ((int)(howMuchArmour - Mathf.Round(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.GetSlice(hitType, "", new object[]{1}), 2)))));
			}
			else howMuchArmour = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", howMuchArmour, Boo.Lang.Runtime.RuntimeServices.GetSlice(hitType, "", new object[]{1})));
			// Score is only lowered while positive, and the subtraction has no floor: 30 becomes
			// -70, while a score already at 0 or below is set to 0.
			if (GameManager.gameScore > 0)
			{
				GameManager.gameScore = checked( GameManager.gameScore - 100);
			}
			else GameManager.gameScore = 0;
		}
		else
		{
			if (GameManager.sel_diff == 1)
			{
				howMuchArmour = checked ((int)(howMuchArmour - Mathf.Round(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.GetSlice(hitType, "", new object[]{1}), 3)))));
			}
			else howMuchArmour = checked ((int)(howMuchArmour - Mathf.Round(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", Boo.Lang.Runtime.RuntimeServices.GetSlice(hitType, "", new object[]{1}), 2)))));
			if (GameManager.gameScore > 0)
			{
				GameManager.gameScore = checked( GameManager.gameScore - 50);
			}
			else GameManager.gameScore = 0;
		}
		SetGUITextureDisplay(howMuchArmour);
		// Same death handling as ApplyDamage; the lines after it still run in this call because
		// Destroy is deferred.
		if (howMuchArmour < 0)
		{
			MainPanoCamera.camera.enabled = true;
			NoiseCamera.camera.enabled = true;
			NoiseCamera2.camera.enabled = true;
			HelpText.guiText.enabled = true;
			HelpText.guiText.text = "Use your mouse to orbit the playing arena to watch the outcome of the game.\nOr hit Escape to end the game.";
			GameManager.playerDead = true;
			GameManager.instance.DisplayScore();
			UnityEngine.Object.Destroy(this.transform.root.gameObject);
		}
		GameManager.instance.DisplayScore();
		ShakeCamera();
	}
	
	/// <summary>
	/// Returns the name of the first collider inside the sphere that is named "Player" or contains
	/// "cpuTurret", in the order OverlapSphere gives them, or null when none is found.
	/// </summary>
	public string BlastRadiusHit(object hitPos)
	{	
		Collider[] hitColliders = Physics.OverlapSphere((Vector3)hitPos, projectileBlastRadius);
		foreach (Collider hitCollider in hitColliders)
		{
			if (hitCollider.gameObject.name == "Player")
			{
				return hitCollider.gameObject.name;
			}
			if (hitCollider.gameObject.name.IndexOf("cpuTurret") > -1)
			{
				return hitCollider.gameObject.name;
			}
		}
		return null;
	}
	
	public void ApplyBlastDamage(string turretName)
	{
		object t = null;
		// Looks the target up again by name; when the target is the player this object is not
		// used.
		GameObject go = GameObject.Find(turretName);
		UnityScript.Lang.Array dmg = new UnityScript.Lang.Array( new object[] {1, radiusDamage});
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(turretName, "Player"))
		{ 			
			// The player takes radiusDamage from its own blast, or just 1 on the monolith level,
			// and loses 50 score with no floor.
			if (GameManager.whichLevel != "MonolithLevel")
			{
				ApplyDamage(radiusDamage);
			}
			else ApplyDamage(1);
			GameManager.gameScore = checked( GameManager.gameScore - 50);
			ShakeCamera();
			GameManager.playWhichTurretSound = "radiusHit";
		}
		else
		{
			// Damage goes to the target's CPUTowerGameLogic with flag 1, marking it as blast
			// damage.
			t = go.gameObject.GetComponent(typeof(CPUTowerGameLogic));
			UnityRuntimeServices.Invoke(t, "ApplyDamageFromPlayer", new object[]
				{
					dmg
				}, typeof(MonoBehaviour));
			diffculty = GameManager.sel_diff;
			// A time bonus applies only once timeLeft has fallen at least 5×n seconds below
			// origTime for difficulty n; with n = 2 and origTime 120, timeLeft 112 gets nothing
			// and 105 sets timeAdded 10 and adds 100 score.
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 1))
			{
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", GameManager.timeLeft, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", GameManager.origTime, 5))))
				{
					GameManager.timeAdded = 5;
					GameManager.gameScore = checked( GameManager.gameScore + 50);
				}
			}
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 2))
			{
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", GameManager.timeLeft, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", GameManager.origTime, 10))))
				{
					GameManager.timeAdded = 10;
					GameManager.gameScore = checked( GameManager.gameScore + 100);
				}
			}
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 3))
			{
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", GameManager.timeLeft, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", GameManager.origTime, 15))))
				{
					GameManager.timeAdded = 15;
					GameManager.gameScore = checked( GameManager.gameScore + 150);
				}
			}
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(diffculty, 4))
			{
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", GameManager.timeLeft, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", GameManager.origTime, 20))))
				{
					GameManager.timeAdded = 20;
					GameManager.gameScore = checked( GameManager.gameScore + 200);
				}
			}
		}
	}
	
	public void ShakeCamera()
	{
		// Sends SetHit to every script on this object and its children.
		gameObject.BroadcastMessage("SetHit");
	}
	
	/// <summary>
	/// Shows the health frame; with megahealth on the NS variant of the message is sent instead.
	/// </summary>
	public void SetGUITextureDisplay(int val)
	{
		if (GameManager.megahealthAvailable == true)
		{
			// val / 5 is integer division, so Round receives a whole number: 47 gives 9+1 = 10,
			// and -3 gives 0+1 = 1.
			playerHealthGUI.SendMessage("SetHealthTextureNS", Mathf.Round(val / 5) + 1);
		}
		else playerHealthGUI.SendMessage("SetHealthTexture", Mathf.Round(val / 5) + 1);
	}

	public void Main()
	{
	}
}

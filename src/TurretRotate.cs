/*
 * Turns the turret about its local Y axis from input at a speed set by slow and fast modifiers,
 * and uses the same speed to change the shared muzzle velocity. One StoreRotation press saves the
 * current local rotation; the next starts easing back to it through GameManager.headingReset,
 * which stops manual control until the turret is within 0.02 degrees.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TurretRotate : MonoBehaviour
{
	private float dif = 0;
	private Quaternion to;
	private float vel = 0;
	private int hspeed = 0;
	private FireProjectile firescript;
	private object velocityGUI;
	private Transform myT;
	
	public void Start()
	{
		myT = transform;
		velocityGUI = GameObject.Find("GUI/velocity");
		// The flag is static, so a reset left over from a previous scene is cleared here.
		GameManager.headingReset = false;
	}
	
	public void Update()
	{	
		if(Input.GetButtonUp("StoreRotation"))
		{
			if (GameManager.storeHRotationState == false)
			{
				GameManager.storeHRotationState = true;
				GameManager.headingReset = false;
				GameManager.instance.SetBonusIcon("storerot", "on");
				to = myT.localRotation;
				GameManager.playWhichTurretSound = "rotSaved";
			}
			else
			{
				GameManager.storeHRotationState = false;
				GameManager.headingReset = true;	
				GameManager.playWhichTurretSound = "rotRestored";
			}
		}

		if(GameManager.headingReset)
		{
			dif = Quaternion.Angle(myT.localRotation, to);
			if(dif > .02f)
			{
				// With t = deltaTime×5, each frame at 60 fps covers about a twelfth of the
				// remaining angle, so the turret slows as it nears the saved rotation.
				myT.localRotation = Quaternion.Lerp(myT.localRotation, to, Time.deltaTime * 5);
			}
			else
			{
				GameManager.instance.SetBonusIcon("storerot", "off");
				GameManager.headingReset = false;
			}
		}
		else 
		{
			// Degrees per second: 50 normally, 5 with the slow modifier, 300 with the fast one;
			// slow wins if both are held.
			hspeed = 50;
			if (Input.GetButton("SlowModifier"))
			{
				hspeed = 5;
			}
			else if (Input.GetButton("FastModifier"))
			{
				hspeed = 300;
			}
			// A nonzero mouse setting adds the mouse heading axis to the key axis.
			if (GameManager.go_mouse != 0)
			{
				myT.Rotate(new Vector3( 0, Input.GetAxis("Heading") + Input.GetAxis("HeadingM"), 0) * hspeed * Time.deltaTime);
			}
			else myT.Rotate( new Vector3( 0, Input.GetAxis("Heading"), 0) * hspeed * Time.deltaTime);
			// The muzzle velocity changes at the same speeds, kept within the velocity display's
			// frames (0 up to the 61 it starts at), and the display shows it.
			vel = Mathf.Clamp(FireProjectile.muzzleVelocity + Input.GetAxis("Velocity") * hspeed * Time.deltaTime, 0, 61);
			FireProjectile.muzzleVelocity = vel;
			UnityScript.Lang.UnityRuntimeServices.Invoke(velocityGUI, "SendMessage", new object[] { "SetVelocityTexture", vel }, typeof(MonoBehaviour));
		}
	}
	
	public void Main()
	{
	}
}

/*
 * Shows a floating armour label for a target while the camera's line of sight to it hits a turret
 * part. Start hides the label, makes the text black on levels 1 to 3, and sets it to 40% opacity.
 * On each FixedUpdate with the HUD on and both cam and target set, a linecast from cam to target
 * decides whether to show the target's tag and armour percentage, and the label moves toward the
 * target's viewport position. cam is static, so every instance shares one camera.
 */
using UnityEngine;

[System.Serializable]
public class world2screen : MonoBehaviour {
	/// <summary>
	/// Static and not assigned here, so labels stay hidden until it is set elsewhere.
	/// </summary>
	public static Camera cam;
	
	public Transform target;
	public CPUTowerGameLogic GLscript;
	public static float armour = 0;
	
	/// <summary>
	/// -1 sets every bit, so the linecast tests all layers.
	/// </summary>
	public LayerMask mask = -1;
	
	private float old_dist = 100000;
	private RaycastHit hit;
	public void Start () {
		
		guiElement.enabled = false;
		guiText.text="";
		
		var colr = guiText.material.color;
		var lvl = GameManager.instance.LevelNum(GameManager.whichLevel);
		
		
		// first level
		if(lvl == 1)
			guiText.material.color = Color.black;
		else
		if(lvl == 2)
		guiText.material.color = Color.black;
		else
		if(lvl == 3)
			guiText.material.color = Color.black;
		else
			guiText.material.color = colr;
		
		// make half transparent 
		float a = 0.4f;
		Color color = guiText.material.color;
		color.a = a;
		guiText.material.color = color;
		
	}
	
	public void FixedUpdate () {
		
		if(GameManager.go_hud != 0)
		{				
		if (cam && target) {
			// The linecast reports the first collider on the line, which may be something in front
			// of the target.
			if ( Physics.Linecast (cam.transform.position,  target.position,out hit,mask.value)) {
				var ti = hit.transform.name;
					if(ti.IndexOf("turret") > -1 || ti.IndexOf("cpu") > -1 || ti.IndexOf("barrel") > -1)
					{
						var dist = Vector3.Distance(cam.transform.position,target.position);
						// old_dist is the last step's distance, so the label shows while the camera
						// holds or closes in; it resets to 100000 once cam or target is missing.
						if (old_dist >= dist)
						{
							old_dist = dist;
							guiElement.enabled = true;
							guiText.text = target.tag+"\nArmor: "+GLscript.howMuchArmour+"%";
							// Viewport coordinates run from 0 to 1, the same space the label's
							// position uses.
							var tLoc = cam.WorldToViewportPoint(target.position);	
							// Lerp clamps t to 1, so once Time.time reaches 1 second the label
							// snaps straight to the target; at 0.5 s it moves halfway.
							var px = Mathf.Lerp(transform.position.x,tLoc.x,Time.time);
							var pos = transform.position;
							pos.x = px;
							transform.position = pos;
							// The 0.09 offset places the label above the target's point.
							var py = Mathf.Lerp(transform.position.y,tLoc.y+0.09f,Time.time);
							pos = transform.position;
							pos.y = py;
							transform.position = pos;
						}
						else
						{
							old_dist = dist;
							guiElement.enabled = false;
							guiText.text="";							
						}						
					}
					else
					guiElement.enabled = false;
			}
		}
		else
		{
			guiElement.enabled = false;		
			// Resetting old_dist lets the label show on the first hit after cam or target returns.
			old_dist=100000;
			guiText.text="";
		}
		}
		else
		guiElement.enabled = false;
	}
}

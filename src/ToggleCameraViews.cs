/*
 * Swaps the screen areas of two child cameras each time the left Command key is released, so the
 * panorama view and the barrel view trade the large upper area and the small lower-left inset.
 * Start must find both children before the first key release, and one flag records which layout to
 * apply next.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ToggleCameraViews : MonoBehaviour
{
	/// <summary>
	/// False until the first release, which gives the panorama camera the large area; each release
	/// flips it.
	/// </summary>
	private bool toggleView = false;
	/// <summary>
	/// Held as object, so the camera and its rect are reached through runtime property lookup
	/// rather than typed members.
	/// </summary>
	private object cam1;
	private object cam2;

	public void Start()
	{
		cam1 = transform.Find("PanoCamera");
		cam2 = transform.Find("turret/barrel/barrelCamera");
	}

	public void Update()
	{
		if (Input.GetKeyUp("left cmd")) 
		{
			if (!toggleView) 
			{
				// Normalized (x, y, width, height): starting 0.305 up with 0.9 height reaches past
				// the top edge.
				Rect rect = new Rect(0, 0.305f, 1, 0.9f);
				object TempCam = Boo.Lang.Runtime.RuntimeServices.GetProperty(cam1, "camera");
				


				Boo.Lang.Runtime.RuntimeServices.SetProperty(TempCam, "rect", rect);
				// Rect is a value type read through a boxed property, so the change is pushed back
				// to the owning object's camera member.
				UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(cam1, "camera", TempCam) });
				// Negative x puts 0.2 of the screen width off the left edge, leaving 0.7 of the
				// inset visible.
				rect = new Rect(-0.2f, 0.075f, 0.9f, 0.393f);	
				TempCam = Boo.Lang.Runtime.RuntimeServices.GetProperty(cam2, "camera");
				
				Boo.Lang.Runtime.RuntimeServices.SetProperty(TempCam, "rect", rect);
				UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(cam2, "camera", TempCam) });
				toggleView = true;
			}
			else {
				// Same two rects as the branch above, swapped between the cameras.
				Rect rect = new Rect(-0.2f, 0.075f, 0.9f, 0.393f);	
				object TempCam = Boo.Lang.Runtime.RuntimeServices.GetProperty(cam1, "camera");
				Boo.Lang.Runtime.RuntimeServices.SetProperty(TempCam, "rect", rect);
				UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(cam1, "camera", TempCam) });
				rect = new Rect(0, 0.305f, 1, 0.9f);
				TempCam = Boo.Lang.Runtime.RuntimeServices.GetProperty(cam2, "camera");
				Boo.Lang.Runtime.RuntimeServices.SetProperty(TempCam, "rect", rect);
				UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(cam2, "camera", TempCam) });
				toggleView = false;
			}
		}
	}

	public void Main()
	{
	}
}

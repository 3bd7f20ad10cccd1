/*
 * Smoothly turns the object toward a point supplied by StartSmoothRotation. Each Update moves the
 * rotation a strength×deltaTime fraction of the way, capped at 1, and keeps turning once started.
 */
using UnityEngine;

[System.Serializable]
public class CPUTurretPositioning : MonoBehaviour
{
	private Vector3 target;
	public float strength = 0.5f;
	private bool begin = false;
	private Quaternion targetRotation;
	private float str;
	private Transform myT;
	
	public void Awake()
	{
	myT = transform;	
	}
	
	public void Update()
	{
		if(begin)
		{
			targetRotation = Quaternion.LookRotation(target - myT.position);
			str = Mathf.Min(strength * Time.deltaTime, 1);
			myT.rotation = Quaternion.Lerp(myT.rotation,targetRotation, str);
		}
	}
	
	public void StartSmoothRotation(Vector3 t)
	{
		target = t;
		begin = true;
	}
}

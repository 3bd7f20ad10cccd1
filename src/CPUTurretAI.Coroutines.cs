/*
 * Hands the turret's Start and KillATurret coroutines to separate enumerator objects, each given
 * this turret. The getter and setter pairs let those enumerators read and write the turret's
 * fields, so values survive between frames. Unity runs Start as a coroutine because it returns
 * IEnumerator.
 */
using System.Collections;
using UnityEngine;

public partial class CPUTurretAI : MonoBehaviour
{
	public IEnumerator Start()
	{
		return new CompilerGenerated.Start___generator179_Enumerator(this);
	}

	/// <summary>
	/// The enumerator tests wind for truthiness. When it is true and more than one hit has been
	/// counted, the turret also corrects its yaw.
	/// </summary>
	public IEnumerator KillATurret(object wind)
	{
		return new CompilerGenerated.KillATurret___generator181_Enumerator(wind, this);
	}

	// reached by the compiled coroutines
	public float ___muzzleVelocity() { return muzzleVelocity; }
	/// <summary>
	/// Takes object because the enumerator's dynamic arithmetic produces boxed numbers.
	/// Convert.ToSingle turns, say, a boxed double 36.67 into the float field.
	/// </summary>
	public void ___muzzleVelocity(object value) { muzzleVelocity = System.Convert.ToSingle(value); }
	public float ___prevMuzzleVelocity() { return prevMuzzleVelocity; }
	public void ___prevMuzzleVelocity(float value) { prevMuzzleVelocity = value; }
	public float ___maxMuzzleVelocity() { return maxMuzzleVelocity; }
	public void ___maxMuzzleVelocity(float value) { maxMuzzleVelocity = value; }
	/// <summary>
	/// distToImpact and lastDistToImpact are held as object, so comparisons against them go through
	/// the runtime's dynamic operators.
	/// </summary>
	public object ___distToImpact() { return distToImpact; }
	public void ___distToImpact(object value) { distToImpact = value; }
	public object ___lastDistToImpact() { return lastDistToImpact; }
	public void ___lastDistToImpact(object value) { lastDistToImpact = value; }
	public Vector3 ___turretToKill() { return turretToKill; }
	public void ___turretToKill(Vector3 value) { turretToKill = value; }
	public Vector3 ___hitPnt() { return hitPnt; }
	public void ___hitPnt(Vector3 value) { hitPnt = value; }
	public bool ___hitTarget() { return hitTarget; }
	public void ___hitTarget(bool value) { hitTarget = value; }
	public int ___hitCount() { return hitCount; }
	public void ___hitCount(int value) { hitCount = value; }
	public float ___lastAngleUsed() { return lastAngleUsed; }
	public void ___lastAngleUsed(float value) { lastAngleUsed = value; }
	public Transform ___turretChild() { return turretChild; }
	public void ___turretChild(Transform value) { turretChild = value; }
	public float ___dumbness() { return dumbness; }
	public void ___dumbness(float value) { dumbness = value; }
	public float ___huntDelay() { return huntDelay; }
	public void ___huntDelay(float value) { huntDelay = value; }
	public bool ___timeToKill() { return timeToKill; }
	public void ___timeToKill(bool value) { timeToKill = value; }
	/// <summary>
	/// Start stores HasNoWind or HasWind in controlState. targetSelectState is the callable that
	/// Start actually invokes before its first shot.
	/// </summary>
	public System.Delegate ___controlState() { return controlState; }
	public void ___controlState(System.Delegate value) { controlState = value; }
	public System.Action ___targetSelectState() { return targetSelectState; }
	public void ___targetSelectState(System.Action value) { targetSelectState = value; }
}

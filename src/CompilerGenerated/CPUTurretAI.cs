/*
 * Runs the computer turret's opening routine and its aiming pass as frame-by-frame state machines
 * that Unity steps through MoveNext. Start waits until the arena reports every piece placed, picks
 * a wind-dependent control state, selects a target and fires a hunting shot. KillATurret adjusts
 * muzzle velocity and yaw from where the last shot landed, or finds a new target when the current
 * one is gone. Each enumerator resumes at the branch matching _state.
 */
#pragma warning disable 109, 1591, 0114, 0108
namespace CompilerGenerated
{
  using System;

  [Serializable]
  internal class Start___generator179_Enumerator : global::Boo.Lang.AbstractGeneratorEnumerator, global::System.Collections.IEnumerator
  {
    protected int difficulty;
    protected CPUTurretAI self;
    
    public Start___generator179_Enumerator(CPUTurretAI self_)
    {
      this.self = self_;
    }
    
    /// <summary>
    /// States: 0 is the first entry, 1 polls placement, 2 follows the easy-mode pre-delay, 3
    /// follows the hunt delay and 4 is finished. Only the first entry chooses controlState.
    /// </summary>
    public override bool MoveNext()
    {
      bool result = default(bool);
      int state = this._state;
      if (state == 4)
      {
        return result;
      }
      
      // Fires the first shot, then scales shotDelay by difficulty: 1 triples it, 2 doubles it, 3
      // keeps it, 4 halves it, and any other value leaves it unchanged. With shotDelay 2 s,
      // difficulty 1 gives 6 s.
      if (state == 3)
      {
        this.self.SetTurretRotation();
        this.self.FireProjectile("hunt");
        this.self.___timeToKill(true);
        this.difficulty = GameManager.sel_diff;
        if (this.difficulty == 1) this.self.shotDelay = this.self.shotDelay * 3; else if (this.difficulty == 2) this.self.shotDelay = this.self.shotDelay * 2; else if (this.difficulty == 3) this.self.shotDelay = this.self.shotDelay; else if (this.difficulty == 4) this.self.shotDelay = this.self.shotDelay / 2;
        // result stays false, so the coroutine ends here.
        this.Yield(4, null);
        return result;
      }
      
      if (state != 2)
      {
        if (state != 1)
        {
          // Calm or Breeze counts as no wind. Any other strength, null included, selects HasWind.
          if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GameState.windStrength, "Calm") || global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GameState.windStrength, "Breeze"))
          {
            this.self.___controlState(new global::System.Action(this.self.HasNoWind));
          }
          else
          {
            this.self.___controlState(new global::System.Action(this.self.HasWind));
          }
        }
        
        // Yields null to wait one frame, then comes back in state 1 until allPlaced is true.
        if (!prepareGameArena.allPlaced)
        {
          result = (this.Yield(1, null));
          return result;
        }
        
        // Difficulty 1 adds half of huntDelay before the target is chosen. With huntDelay 4 s, the
        // first shot comes after 2 + 4 = 6 s.
        if (GameManager.sel_diff == 1)
        {
          result = (this.Yield(2, new global::UnityEngine.WaitForSeconds(this.self.___huntDelay() / 2)));
          return result;
        }
      }
      
      // States 0, 1 and 2 all reach this point once placement is done: choose a target, then wait
      // the full huntDelay.
      global::Boo.Lang.Runtime.RuntimeServices.InvokeCallable(this.self.___targetSelectState(), new object[]{});
      result = (this.Yield(3, new global::UnityEngine.WaitForSeconds(this.self.___huntDelay())));
      return result;
    }
  }
  [Serializable]
  internal class ShotDelay___generator180_Enumerator : global::Boo.Lang.AbstractGeneratorEnumerator, global::System.Collections.IEnumerator
  {
    protected CPUTurretAI self;
    
    public ShotDelay___generator180_Enumerator(CPUTurretAI self_)
    {
      this.self = self_;
    }
    
    /// <summary>
    /// Logs shotDelay and the time, waits shotDelay seconds, then ends on the next call.
    /// </summary>
    public override bool MoveNext()
    {
      bool result = default(bool);
      switch (this._state)
      {
        default:
        {
          global::UnityEngine.Debug.Log(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("Shot Delay ", this.self.shotDelay), "   "), global::UnityEngine.Time.time));
          result = (this.Yield(1, new global::UnityEngine.WaitForSeconds(this.self.shotDelay)));
          break;
        }
        case 1:
        {
          this.Yield(2, null);
          break;
        }
        case 2:
        {
          break;
        }
      }
      return result;
    }
  }
  [Serializable]
  internal class KillATurret___generator181_Enumerator : global::Boo.Lang.AbstractGeneratorEnumerator, global::System.Collections.IEnumerator
  {
    protected float distToEnemy;
    protected object amount;
    protected global::UnityEngine.Vector3 relative;
    protected float angle;
    protected object wind;
    protected CPUTurretAI self;
    
    public KillATurret___generator181_Enumerator(object wind, CPUTurretAI self_)
    {
      this.wind = wind;
      this.self = self_;
    }
    
    /// <summary>
    /// Each call makes one correction pass and fires one shot, then ends. The exception is a lost
    /// target while others remain: the pass then waits and fires a hunting shot.
    /// </summary>
    public override bool MoveNext()
    {
      bool result = default(bool);
      switch (this._state)
      {
        default:
        {
          this.self.___prevMuzzleVelocity(this.self.___muzzleVelocity());
          // The previous readings are saved before distToEnemy (turret to target) and distToImpact
          // (turret to last impact) are overwritten.
          this.distToEnemy = global::UnityEngine.Vector3.Distance((global::UnityEngine.Vector3)this.self.___turretToKill(), this.self.transform.position);
          this.self.___lastDistToImpact(this.self.___distToImpact());
          this.self.___distToImpact(global::UnityEngine.Vector3.Distance(this.self.transform.position, (global::UnityEngine.Vector3)this.self.___hitPnt()));
          if (this.self.TurretExistStill())
          {
            if (!this.self.___hitTarget())
            {
              this.amount = null;
              // Overshoot: velocity drops by velocity × (1 − ratio) × dumbness / 2. With velocity
              // 40, target 50, impact 60 and dumbness 1, the ratio is 0.833, so velocity falls by
              // 3.33 to 36.67. Equal distances change nothing.
              if (global::Boo.Lang.Runtime.RuntimeServices.ToBool(global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", this.self.___distToImpact(), this.distToEnemy)))
              {
                this.amount = global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", this.distToEnemy, this.self.___distToImpact());
                this.self.___muzzleVelocity(global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", this.self.___muzzleVelocity(), global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", this.self.___muzzleVelocity(), global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", 1, this.amount)), this.self.___dumbness()), 2)));
              }
              else if (global::Boo.Lang.Runtime.RuntimeServices.ToBool(global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", this.self.___distToImpact(), this.distToEnemy)))
              {
                // Undershoot mirrors this. With target 50, impact 40, velocity 40 and dumbness 1,
                // the ratio is 0.8 and velocity rises by 4 to 44.
                this.amount = global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", this.self.___distToImpact(), this.distToEnemy);
                this.self.___muzzleVelocity(global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", this.self.___muzzleVelocity(), global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", this.self.___muzzleVelocity(), global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", 1, this.amount)), this.self.___dumbness()), 2)));
              }
              
              // Past the cap, velocity resets to half the maximum and the pitch is set anew.
              if (global::Boo.Lang.Runtime.RuntimeServices.ToBool(global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", this.self.___muzzleVelocity(), this.self.___maxMuzzleVelocity())))
              {
                this.self.___muzzleVelocity(this.self.___maxMuzzleVelocity() / 2);
                this.self.SetPitch("optimal", -20);
              }
              
              // Yaw correction needs wind and at least two hits. atan2(x, z) of the impact in
              // local space gives its bearing in degrees from the forward axis. Half of that angle
              // turns turretChild and becomes lastAngleUsed for the next comparison.
              if (global::Boo.Lang.Runtime.RuntimeServices.ToBool(this.wind) && this.self.___hitCount() > 1)
              {
                this.relative = this.self.transform.InverseTransformPoint((global::UnityEngine.Vector3)this.self.___hitPnt());
                this.angle = global::UnityEngine.Mathf.Atan2(this.relative.x, this.relative.z) * global::UnityEngine.Mathf.Rad2Deg;
                if (this.angle > this.self.___lastAngleUsed())
                {
                  this.angle /= 2;
                  this.self.___turretChild().Rotate(0, this.self.ToNegative(this.angle), 0);
                  this.self.___lastAngleUsed(this.angle);
                }
                else
                {
                  this.angle /= 2;
                  this.self.___turretChild().Rotate(0, this.self.ToPositive(this.angle), 0);
                  this.self.___lastAngleUsed(this.angle);
                }
                
              }
              
              this.self.FireProjectile("march");
            }
            else
            {
              this.self.FireProjectile("march");
            }
          }
          else if (GameManager.cpuTurretTable.Count > 0)
          {
            // A new target is picked, then the pass waits huntDelay and resumes in state 1 to aim
            // and fire. With no turrets left, the routine simply ends.
            this.self.___timeToKill(false);
            this.self.FindUsATurret();
            result = (this.Yield(1, new global::UnityEngine.WaitForSeconds(this.self.___huntDelay())));
            break;
          }
          
          this.Yield(2, null);
          break;
        }
        case 1:
        {
          this.self.SetTurretRotation();
          this.self.FireProjectile("hunt");
          this.self.___timeToKill(true);
          this.Yield(2, null);
          break;
        }
        case 2:
        {
          break;
        }
      }
      return result;
    }
  }
}

#pragma warning disable 109, 1591, 0114, 0108
namespace CompilerGenerated
{
  using System;

  [Serializable]
  internal class Fade___generator171_Enumerator : global::Boo.Lang.AbstractGeneratorEnumerator, global::System.Collections.IEnumerator
  {
    protected global::UnityEngine.Color color;
    protected ObjFadeAndDestroy self;
    
    public Fade___generator171_Enumerator(ObjFadeAndDestroy self_)
    {
      this.self = self_;
    }
    
    public override bool MoveNext()
    {
      bool result = default(bool);
      switch (this._state)
      {
        case 2:
        {
          break;
        }
        default:
        {
          // The object is destroyed only once alpha has dropped to 0.004 or below. An alpha
          // already at or below that on the first frame destroys the object straight away.
          if (this.self.renderer.material.color.a > 0.004F)
          {
            // Copy the current colour so that only alpha changes while red, green and blue stay as
            // they are.
            this.color = this.self.renderer.material.color;
            this.color.a = 0F;
            // Lerp moves alpha a fixed fraction toward zero each frame, so it only approaches zero
            // and never reaches it; the 0.004 threshold above is what ends the fade. With
            // fadeSpeed 2 at 50 fps the fraction is 0.04, so alpha goes 1 → 0.96 → 0.9216 and so
            // on.
            this.self.renderer.material.color = global::UnityEngine.Color.Lerp(this.self.renderer.material.color, this.color, this.self.fadeSpeed * global::UnityEngine.Time.deltaTime);
            result = (this.Yield(1, null));
          }
          else
          {
            global::UnityEngine.Object.Destroy(this.self.gameObject);
            this.Yield(2, null);
          }
          break;
        }
      }
      return result;
    }
  }
  [Serializable]
  internal class Main___generator172_Enumerator : global::Boo.Lang.AbstractGeneratorEnumerator, global::System.Collections.IEnumerator
  {
    protected ObjFadeAndDestroy self;
    
    public Main___generator172_Enumerator(ObjFadeAndDestroy self_)
    {
      this.self = self_;
    }
    
    public override bool MoveNext()
    {
      bool result = default(bool);
      switch (this._state)
      {
        default:
        {
          // Wait initialDelay seconds before the fade starts.
          result = (this.Yield(1, new global::UnityEngine.WaitForSeconds(this.self.initialDelay)));
          break;
        }
        case 1:
        {
          // The fade is started by name and is not waited on, so this coroutine ends in the same
          // frame while the fade runs by itself.
          this.self.StartCoroutine("Fade");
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
  internal class Grow___generator173_Enumerator : global::Boo.Lang.AbstractGeneratorEnumerator, global::System.Collections.IEnumerator
  {
    protected float newX;
    protected global::UnityEngine.Vector3 scaleX;
    protected float newY;
    protected global::UnityEngine.Vector3 scaleY;
    protected float newZ;
    protected global::UnityEngine.Vector3 scaleZ;
    protected ObjGrowUp self;
    
    public Grow___generator173_Enumerator(ObjGrowUp self_)
    {
      this.self = self_;
    }
    
    public override bool MoveNext()
    {
      bool result = default(bool);
      switch (this._state)
      {
        case 2:
        {
          break;
        }
        default:
        {
          // Only the x scale is compared with localObjScale, but all three axes grow by the same
          // amount. The x axis can overshoot the target by up to one frame's step, and y and z
          // stop wherever x finishes.
          if (this.self.transform.localScale.x < this.self.localObjScale)
          {
            // The growth is linear, adding fadeSpeed*deltaTime per axis each frame. For example,
            // fadeSpeed 1 at 50 fps adds 0.02 per frame.
            this.newX = this.self.transform.localScale.x + this.self.fadeSpeed * global::UnityEngine.Time.deltaTime;
            this.scaleX = this.self.transform.localScale;
            this.scaleX.x = this.newX;
            this.self.transform.localScale = this.scaleX;
            this.newY = this.self.transform.localScale.y + this.self.fadeSpeed * global::UnityEngine.Time.deltaTime;
            this.scaleY = this.self.transform.localScale;
            this.scaleY.y = this.newY;
            this.self.transform.localScale = this.scaleY;
            this.newZ = this.self.transform.localScale.z + this.self.fadeSpeed * global::UnityEngine.Time.deltaTime;
            this.scaleZ = this.self.transform.localScale;
            this.scaleZ.z = this.newZ;
            this.self.transform.localScale = this.scaleZ;
            result = (this.Yield(1, null));
          }
          else
          {
            this.Yield(2, null);
          }
          break;
        }
      }
      return result;
    }
  }
  [Serializable]
  internal class Main___generator174_Enumerator : global::Boo.Lang.AbstractGeneratorEnumerator, global::System.Collections.IEnumerator
  {
    protected ObjGrowUp self;
    
    public Main___generator174_Enumerator(ObjGrowUp self_)
    {
      this.self = self_;
    }
    
    public override bool MoveNext()
    {
      bool result = default(bool);
      switch (this._state)
      {
        default:
        {
          result = (this.Yield(1, new global::UnityEngine.WaitForSeconds(this.self.initialDelay)));
          break;
        }
        case 1:
        {
          // The growth is started by name and is not waited on, so this coroutine ends at once.
          this.self.StartCoroutine("Grow");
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
  internal class PrepareNewBomberMission___generator175_Enumerator : global::Boo.Lang.AbstractGeneratorEnumerator, global::System.Collections.IEnumerator
  {
    protected SendBomber self;
    
    public PrepareNewBomberMission___generator175_Enumerator(SendBomber self_)
    {
      this.self = self_;
    }
    
    public override bool MoveNext()
    {
      bool result = default(bool);
      switch (this._state)
      {
        default:
        {
          // The bomber is not re-armed until 5 seconds after the previous one went down.
          result = (this.Yield(1, new global::UnityEngine.WaitForSeconds(5)));
          break;
        }
        case 1:
        {
          // Clear the sent flag before picking a new direction and starting the timer, so that the
          // next bomber can be sent when the timer runs out.
          SendBomber.bomberSentOnMission = false;
          this.self.PickDirection();
          // On difficulty 0 the delay is a whole number from 10 to 39, because integer
          // Random.Range excludes its upper bound. On any other difficulty it is a float between
          // 15% and 75% of timeLeft; with 100 seconds left, that gives 15 to 75.
          if (GameManager.sel_diff != 0)
          {
            SendBomber.bomberTimer = global::UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(global::UnityEngine.Random), "Range", new object[]{global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", GameManager.timeLeft, 0.15F), global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", GameManager.timeLeft, 0.75F)}, typeof(global::UnityEngine.MonoBehaviour));
          }
          else
          {
            SendBomber.bomberTimer = global::UnityEngine.Random.Range(10, 40);
          }
          
          SendBomber.runBomberTimer = true;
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
  internal class OnCollisionEnter___generator176_Enumerator : global::Boo.Lang.AbstractGeneratorEnumerator, global::System.Collections.IEnumerator
  {
    protected global::UnityEngine.GameObject bonusIcon;
    protected object contactPoint;
    protected object rotation;
    protected object position;
    protected global::UnityEngine.GameObject bomberCommand;
    protected global::UnityEngine.Collision collision;
    protected destroyBomber self;
    
    public OnCollisionEnter___generator176_Enumerator(global::UnityEngine.Collision collision, destroyBomber self_)
    {
      this.collision = collision;
      this.self = self_;
    }
    
    public override bool MoveNext()
    {
      bool result = default(bool);
      if (this._state == 2)
      {
        return result;
      }
      
      // When takeCareOfIcon is set, the bonus icon frame is updated and one frame passes before
      // the explosion and destruction below. On the resumed pass the state is 1, so this block is
      // skipped.
      if (this._state != 1 && this.self.takeCareOfIcon)
      {
        this.bonusIcon = global::UnityEngine.GameObject.Find(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("BonusDisplay/", this.self.whichGO));
        global::Boo.Lang.Runtime.RuntimeServices.SetProperty(this.bonusIcon.guiTexture.texture, "frame", this.self.whichFrame);
        result = (this.Yield(1, null));
        return result;
      }
      
      this.contactPoint = null;
      this.rotation = null;
      this.position = null;
      // This reads the first contact, so the collision must report at least one contact point.
      this.contactPoint = this.collision.contacts[0];
      // The explosion is turned so that its up axis follows the surface normal at the contact
      // point.
      this.rotation = global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.up, (global::UnityEngine.Vector3)global::Boo.Lang.Runtime.RuntimeServices.GetProperty(this.contactPoint, "normal"));
      this.position = global::Boo.Lang.Runtime.RuntimeServices.GetProperty(this.contactPoint, "point");
      global::UnityEngine.Object.Instantiate(this.self.explosionPrefab, (global::UnityEngine.Vector3)this.position, (global::UnityEngine.Quaternion)this.rotation);
      this.bomberCommand = global::UnityEngine.GameObject.Find("BomberCommand/");
      // Ask the bomber command to schedule the next bomber before this object is destroyed.
      this.bomberCommand.SendMessage("PrepareNewBomberMission");
      // destroyParent removes the whole hierarchy from the root; otherwise only this object is
      // removed.
      if (this.self.destroyParent)
      {
        global::UnityEngine.Object.Destroy(this.self.transform.root.gameObject);
      }
      else
      {
        global::UnityEngine.Object.Destroy(this.self.gameObject);
      }
      
      this.Yield(2, null);
      return result;
    }
  }
  [Serializable]
  internal class Start___generator179_Enumerator : global::Boo.Lang.AbstractGeneratorEnumerator, global::System.Collections.IEnumerator
  {
    protected int difficulty;
    protected CPUTurretAI self;
    
    public Start___generator179_Enumerator(CPUTurretAI self_)
    {
      this.self = self_;
    }
    
    public override bool MoveNext()
    {
      bool result = default(bool);
      int state = this._state;
      if (state == 4)
      {
        return result;
      }
      
      if (state == 3)
      {
        this.self.SetTurretRotation();
        this.self.FireProjectile("hunt");
        this.self.___timeToKill(true);
        this.difficulty = GameManager.sel_diff;
        // The shot delay is scaled once here: difficulty 1 triples it, 2 doubles it, 3 keeps it
        // and 4 halves it. For example, a delay of 2 becomes 6, 4, 2 or 1. Any other difficulty
        // value leaves it unchanged.
        if (this.difficulty == 1) this.self.shotDelay = this.self.shotDelay * 3; else if (this.difficulty == 2) this.self.shotDelay = this.self.shotDelay * 2; else if (this.difficulty == 3) this.self.shotDelay = this.self.shotDelay; else if (this.difficulty == 4) this.self.shotDelay = this.self.shotDelay / 2;
        this.Yield(4, null);
        return result;
      }
      
      if (state != 2)
      {
        if (state != 1)
        {
          // The aim routine is chosen from the wind strength: calm or breeze uses the no-wind
          // routine, and any other value uses the wind routine.
          if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GameState.windStrength, "Calm") || global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GameState.windStrength, "Breeze"))
          {
            this.self.___controlState(new ___callable92(this.self.HasNoWind));
          }
          else
          {
            this.self.___controlState(new ___callable92(this.self.HasWind));
          }
        }
        
        // Poll every frame until the arena reports that all turrets are placed. The control-state
        // choice above is made only on the first pass.
        if (!prepareGameArena.allPlaced)
        {
          result = (this.Yield(1, null));
          return result;
        }
        
        // On difficulty 1 there is an extra wait of half the hunt delay before a target is
        // selected.
        if (GameManager.sel_diff == 1)
        {
          result = (this.Yield(2, new global::UnityEngine.WaitForSeconds(this.self.___huntDelay() / 2)));
          return result;
        }
      }
      
      // Select a target, then wait the full hunt delay before turning and firing the first hunting
      // shot.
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
    
    public override bool MoveNext()
    {
      bool result = default(bool);
      switch (this._state)
      {
        default:
        {
          // Record the previous velocity and the previous impact distance before they are
          // overwritten below, because the corrections compare against them.
          this.self.___prevMuzzleVelocity(this.self.___muzzleVelocity());
          this.distToEnemy = global::UnityEngine.Vector3.Distance((global::UnityEngine.Vector3)this.self.___turretToKill(), this.self.transform.position);
          this.self.___lastDistToImpact(this.self.___distToImpact());
          this.self.___distToImpact(global::UnityEngine.Vector3.Distance(this.self.transform.position, (global::UnityEngine.Vector3)this.self.___hitPnt()));
          if (this.self.TurretExistStill())
          {
            if (!this.self.___hitTarget())
            {
              this.amount = null;
              // If the shot landed beyond the enemy, speed is reduced in proportion to the
              // overshoot; if it landed short, speed is increased. Exactly equal distances leave
              // it unchanged. For example, speed 40 and dumbness 1 with the enemy at 30 and the
              // impact at 40 gives amount 0.75 and a new speed of 40 − 40·0.25/2 = 35.
              if (global::Boo.Lang.Runtime.RuntimeServices.ToBool(global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", this.self.___distToImpact(), this.distToEnemy)))
              {
                this.amount = global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", this.distToEnemy, this.self.___distToImpact());
                this.self.___muzzleVelocity(global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", this.self.___muzzleVelocity(), global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", this.self.___muzzleVelocity(), global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", 1, this.amount)), this.self.___dumbness()), 2)));
              }
              else if (global::Boo.Lang.Runtime.RuntimeServices.ToBool(global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", this.self.___distToImpact(), this.distToEnemy)))
              {
                // For an undershoot the ratio is reversed so that amount stays below 1. With speed
                // 40, the impact at 20 and the enemy at 30, amount is about 0.667 and the new
                // speed is about 46.7.
                this.amount = global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", this.self.___distToImpact(), this.distToEnemy);
                this.self.___muzzleVelocity(global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", this.self.___muzzleVelocity(), global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", this.self.___muzzleVelocity(), global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", 1, this.amount)), this.self.___dumbness()), 2)));
              }
              
              // If the correction pushes the speed past the maximum, it is reset to half the
              // maximum and the pitch is changed instead.
              if (global::Boo.Lang.Runtime.RuntimeServices.ToBool(global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", this.self.___muzzleVelocity(), this.self.___maxMuzzleVelocity())))
              {
                this.self.___muzzleVelocity(this.self.___maxMuzzleVelocity() / 2);
                this.self.SetPitch("optimal", -20);
              }
              
              // A sideways correction is applied only when there is wind and more than one hit has
              // been counted.
              if (global::Boo.Lang.Runtime.RuntimeServices.ToBool(this.wind) && this.self.___hitCount() > 1)
              {
                this.relative = this.self.transform.InverseTransformPoint((global::UnityEngine.Vector3)this.self.___hitPnt());
                // This gives the impact's bearing in the turret's local space, converted from
                // radians to degrees.
                this.angle = global::UnityEngine.Mathf.Atan2(this.relative.x, this.relative.z) * 57.29578F;
                if (this.angle > this.self.___lastAngleUsed())
                {
                  // Only half the measured angle is applied, so the aim closes in over several
                  // shots instead of overcorrecting.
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
            // If the target is gone and enemy turrets remain, a new target is found and hunting
            // resumes after the hunt delay. If none remain, the routine ends without firing.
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
  [Serializable]
  internal class drop___generator182_Enumerator : global::Boo.Lang.AbstractGeneratorEnumerator, global::System.Collections.IEnumerator
  {
    protected int xOffset;
    protected int zOffset;
    protected float offset;
    protected int step;
    protected object turretNum;
    protected int zeroX;
    protected global::UnityEngine.Vector3 zeroScaleX;
    protected int zeroY;
    protected global::UnityEngine.Vector3 zeroScaleY;
    protected int zeroZ;
    protected global::UnityEngine.Vector3 zeroScaleZ;
    protected float growX;
    protected global::UnityEngine.Vector3 growScaleX;
    protected float growY;
    protected global::UnityEngine.Vector3 growScaleY;
    protected float growZ;
    protected global::UnityEngine.Vector3 growScaleZ;
    protected float shrinkX;
    protected global::UnityEngine.Vector3 shrinkScaleX;
    protected float shrinkY;
    protected global::UnityEngine.Vector3 shrinkScaleY;
    protected float shrinkZ;
    protected global::UnityEngine.Vector3 shrinkScaleZ;
    protected SendDropship self;
    
    public drop___generator182_Enumerator(SendDropship self_)
    {
      this.self = self_;
    }
    
    public override bool MoveNext()
    {
      bool result = default(bool);
      int state = this._state;
      if (state == 7)
      {
        return result;
      }
      
      // This is the first pass. Every other state resumes further down and falls through the later
      // phases in order.
      if (state < 1 || state > 6)
      {
        this.self.sp = this.self.transform.FindChild("Sphere");
        this.self.GameLogicController = global::UnityEngine.GameObject.Find("GameLogic");
        if (GameManager.whichLevel == "MonolithLevel")
        {
          this.xOffset = 0;
          this.zOffset = 0;
        }
        else if (GameManager.whichLevel == "RingLevel")
        {
          this.xOffset = 0;
          this.zOffset = 0;
        }
        else if (GameManager.whichLevel == "LavaLevel")
        {
          // Integer Random.Range excludes its maximum, so the offsets here are -5 to 4, and -12 to
          // 11 on other levels. The monolith and ring levels drop straight down.
          this.xOffset = global::UnityEngine.Random.Range(-5, 5);
          this.zOffset = global::UnityEngine.Random.Range(-5, 5);
        }
        else
        {
          this.xOffset = global::UnityEngine.Random.Range(-12, 12);
          this.zOffset = global::UnityEngine.Random.Range(-12, 12);
        }
        
        this.offset = 0.001F;
        // The ship descends 120 units below its start point and later returns to the same height
        // at the same offset.
        this.self.dropTo = new global::UnityEngine.Vector3(this.self.transform.position.x + this.xOffset, this.self.transform.position.y - 120, this.self.transform.position.z + this.zOffset);
        this.self.dropFrom = new global::UnityEngine.Vector3(this.self.transform.position.x + this.xOffset, this.self.transform.position.y, this.self.transform.position.z + this.zOffset);
        this.self.getYcast();
        // Each scale axis is zeroed so that the ship can grow in from nothing.
        this.zeroX = 0;
        this.zeroScaleX = this.self.transform.localScale;
        this.zeroScaleX.x = this.zeroX;
        this.self.transform.localScale = this.zeroScaleX;
        this.zeroY = 0;
        this.zeroScaleY = this.self.transform.localScale;
        this.zeroScaleY.y = this.zeroY;
        this.self.transform.localScale = this.zeroScaleY;
        this.zeroZ = 0;
        this.zeroScaleZ = this.self.transform.localScale;
        this.zeroScaleZ.z = this.zeroZ;
        this.self.transform.localScale = this.zeroScaleZ;
        result = (this.Yield(1, new global::UnityEngine.WaitForSeconds(global::UnityEngine.Random.Range(1, 5))));
        return result;
      }
      
      if (state == 1)
      {
        this.step = 0;
      }
      else if (state == 2)
      {
        this.step = checked(this.step + 1);
      }
      
      // Ten growth steps of 0.05 take each axis from 0 to 0.5. The ten shrink steps further down
      // take it back to 0.
      if (state <= 2 && this.step < 10)
      {
        this.growX = this.self.transform.localScale.x + 0.05F;
        this.growScaleX = this.self.transform.localScale;
        this.growScaleX.x = this.growX;
        this.self.transform.localScale = this.growScaleX;
        this.growY = this.self.transform.localScale.y + 0.05F;
        this.growScaleY = this.self.transform.localScale;
        this.growScaleY.y = this.growY;
        this.self.transform.localScale = this.growScaleY;
        this.growZ = this.self.transform.localScale.z + 0.05F;
        this.growScaleZ = this.self.transform.localScale;
        this.growScaleZ.z = this.growZ;
        this.self.transform.localScale = this.growScaleZ;
        result = (this.Yield(2, null));
        return result;
      }
      
      if (state <= 3 && global::UnityEngine.Vector3.Distance((global::UnityEngine.Vector3)this.self.dropTo, this.self.transform.position) > 0.07F)
      {
        // The descent uses deltaTime as the lerp fraction, so it slows as the ship nears the drop
        // point. It stops once the ship is within 0.07.
        this.self.transform.position = global::UnityEngine.Vector3.Lerp(this.self.transform.position, (global::UnityEngine.Vector3)this.self.dropTo, global::UnityEngine.Time.deltaTime * 1);
        result = (this.Yield(3, null));
        return result;
      }
      
      if (state <= 4)
      {
        if (global::UnityEngine.Vector3.Distance((global::UnityEngine.Vector3)this.self.___rPosition(), this.self.sp.position) > 0.07F)
        {
          this.self.sp.position = global::UnityEngine.Vector3.Lerp(this.self.sp.position, (global::UnityEngine.Vector3)this.self.___rPosition(), global::UnityEngine.Time.deltaTime * 1);
          result = (this.Yield(4, null));
          return result;
        }
        
        // The first queued name is removed, and its single character at index 9 is used as the
        // turret number. Each queued name must be at least 10 characters long.
        if (GameManager.replaceTurret.length > 0)
        {
          this.turretNum = global::UnityScript.Lang.UnityRuntimeServices.Invoke(GameManager.replaceTurret.shift(), "Substring", new object[]{9, 1}, typeof(global::UnityEngine.MonoBehaviour));
          this.self.RandomTowerPlacement(this.turretNum);
        }
        
        // The sphere is removed and the deploy sound is set only after the turret has been placed.
        this.self.BroadcastMessage("destroy_sphere");
        GameManager.playWhichTurretSound = "enemyDeployed";
      }
      
      if (state <= 5)
      {
        if (global::UnityEngine.Vector3.Distance((global::UnityEngine.Vector3)this.self.dropFrom, this.self.transform.position) > 1)
        {
          // The lerp fraction starts at 0.001 and rises by 0.0012 each frame, so the climb speeds
          // up over time. It stops within 1 unit of the start height.
          this.self.transform.position = global::UnityEngine.Vector3.Lerp(this.self.transform.position, (global::UnityEngine.Vector3)this.self.dropFrom, global::UnityEngine.Time.deltaTime * this.offset);
          this.offset += 0.0012F;
          result = (this.Yield(5, null));
          return result;
        }
        
        // Reset the step count for the shrink; states after 5 increment it in the branch below.
        this.step = 0;
      }
      else
      {
        this.step = checked(this.step + 1);
      }
      
      if (this.step < 10)
      {
        this.shrinkX = this.self.transform.localScale.x - 0.05F;
        this.shrinkScaleX = this.self.transform.localScale;
        this.shrinkScaleX.x = this.shrinkX;
        this.self.transform.localScale = this.shrinkScaleX;
        this.shrinkY = this.self.transform.localScale.y - 0.05F;
        this.shrinkScaleY = this.self.transform.localScale;
        this.shrinkScaleY.y = this.shrinkY;
        this.self.transform.localScale = this.shrinkScaleY;
        this.shrinkZ = this.self.transform.localScale.z - 0.05F;
        this.shrinkScaleZ = this.self.transform.localScale;
        this.shrinkScaleZ.z = this.shrinkZ;
        this.self.transform.localScale = this.shrinkScaleZ;
        result = (this.Yield(6, null));
        return result;
      }
      
      global::UnityEngine.Object.Destroy(this.self.gameObject);
      this.Yield(7, null);
      return result;
    }
  }
  [Serializable]
  internal class Main___generator183_Enumerator : global::Boo.Lang.AbstractGeneratorEnumerator, global::System.Collections.IEnumerator
  {
    protected SendDropship self;
    
    public Main___generator183_Enumerator(SendDropship self_)
    {
      this.self = self_;
    }
    
    public override bool MoveNext()
    {
      bool result = default(bool);
      switch (this._state)
      {
        default:
        {
          // Wait until the whole drop sequence has finished.
          result = (this.Yield(1, this.self.StartCoroutine("drop")));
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
  internal class ArmMegaBlast___generator184_Enumerator : global::Boo.Lang.AbstractGeneratorEnumerator, global::System.Collections.IEnumerator
  {
    protected FireProjectile self;
    
    public ArmMegaBlast___generator184_Enumerator(FireProjectile self_)
    {
      this.self = self_;
    }
    
    public override bool MoveNext()
    {
      bool result = default(bool);
      switch (this._state)
      {
        default:
        {
          // A blast is armed only if one is in stock and none is armed already. This stops a
          // second arm from using up more stock.
          if (GameManager.nukeAvailable > 0 && global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GameManager.nukeEnabled, false))
          {
            GameManager.nukeEnabled = true;
            // The count is above zero here, so the checked decrement never goes negative.
            GameManager.nukeAvailable = checked(GameManager.nukeAvailable - 1);
            GameManager.instance.SetMegaBlastIcon(GameManager.nukeAvailable);
            // Wait for the armed sound coroutine to finish before ending.
            result = (this.Yield(1, this.self.StartCoroutine("PlayNukeEnabled", 0.5F)));
            break;
          }
          
          this.Yield(2, null);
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
}

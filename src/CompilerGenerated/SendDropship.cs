/*
 * Flies a dropship down to a drop point, lowers its Sphere child to a placement point, deploys a
 * turret and flies back up. It then shrinks and removes itself. drop is one state machine whose
 * phases run in order: setup with a random wait, growing in, descending, lowering the sphere,
 * climbing, shrinking out, destroy. Each loop yields a frame and resumes at its phase, while the
 * state <= n tests let a finished phase fall through. Main starts drop and waits until it ends.
 */
#pragma warning disable 109, 1591, 0114, 0108
namespace CompilerGenerated
{
  using System;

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
      
      // First entry: find the sphere and GameLogic, choose a horizontal offset by level, set the
      // drop and return points, shrink to zero scale and wait.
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
          // Integer Range excludes its maximum, so LavaLevel offsets run from −5 to 4 and other
          // levels from −12 to 11. Monolith and Ring drop straight down.
          this.xOffset = global::UnityEngine.Random.Range(-5, 5);
          this.zOffset = global::UnityEngine.Random.Range(-5, 5);
        }
        else
        {
          this.xOffset = global::UnityEngine.Random.Range(-12, 12);
          this.zOffset = global::UnityEngine.Random.Range(-12, 12);
        }
        
        this.offset = 0.001F;
        // dropTo is 120 units below the start and dropFrom is at start height, both shifted by the
        // same offset, so the ship also drifts sideways while descending.
        this.self.dropTo = new global::UnityEngine.Vector3(this.self.transform.position.x + this.xOffset, this.self.transform.position.y - 120, this.self.transform.position.z + this.zOffset);
        this.self.dropFrom = new global::UnityEngine.Vector3(this.self.transform.position.x + this.xOffset, this.self.transform.position.y, this.self.transform.position.z + this.zOffset);
        this.self.getYcast();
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
        // With the integer overload, the wait is 1 to 4 whole seconds.
        result = (this.Yield(1, new global::UnityEngine.WaitForSeconds(global::UnityEngine.Random.Range(1, 5))));
        return result;
      }
      
      // step counts growth frames: it is reset on the first pass and advanced on each return.
      if (state == 1)
      {
        this.step = 0;
      }
      else if (state == 2)
      {
        this.step = checked(this.step + 1);
      }
      
      // Ten frames of +0.05 per axis take the scale from zero to 0.5.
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
      
      // A t of deltaTime closes that fraction of the remaining gap each frame, so the descent
      // slows near the end and stops within 0.07.
      if (state <= 3 && global::UnityEngine.Vector3.Distance((global::UnityEngine.Vector3)this.self.dropTo, this.self.transform.position) > 0.07F)
      {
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
        
        // shift removes the first queued entry, and its character at index 9 is passed on as the
        // turret number.
        if (GameManager.replaceTurret.length > 0)
        {
          this.turretNum = global::UnityScript.Lang.UnityRuntimeServices.Invoke(GameManager.replaceTurret.shift(), "Substring", new object[]{9, 1}, typeof(global::UnityEngine.MonoBehaviour));
          this.self.RandomTowerPlacement(this.turretNum);
        }
        
        this.self.BroadcastMessage("destroy_sphere");
        GameManager.playWhichTurretSound = "enemyDeployed";
      }
      
      if (state <= 5)
      {
        // The climb starts slow and speeds up: t is deltaTime × offset, and offset rises by 0.0012
        // each frame. At 0.02 s frames, t is 0.00002 at first and about 0.0024 after 100 frames.
        // The climb ends within 1 unit of dropFrom.
        if (global::UnityEngine.Vector3.Distance((global::UnityEngine.Vector3)this.self.dropFrom, this.self.transform.position) > 1)
        {
          this.self.transform.position = global::UnityEngine.Vector3.Lerp(this.self.transform.position, (global::UnityEngine.Vector3)this.self.dropFrom, global::UnityEngine.Time.deltaTime * this.offset);
          this.offset += 0.0012F;
          result = (this.Yield(5, null));
          return result;
        }
        
        // Reached once the climb is done; state 6 takes the else branch and advances step instead.
        this.step = 0;
      }
      else
      {
        this.step = checked(this.step + 1);
      }
      
      // Ten frames of −0.05 per axis undo the growth, returning the scale to zero before the
      // object is destroyed.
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
      // result stays false, so the routine ends, and state 7 returns false at once on any later
      // call.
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
          // Yields the drop coroutine itself, so Main resumes only after drop has finished, then
          // ends.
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
}

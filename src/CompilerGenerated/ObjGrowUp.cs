/*
 * Grows an object's scale up to localObjScale after a delay. Main waits initialDelay seconds and
 * starts Grow by name. Grow adds fadeSpeed × deltaTime to each axis every frame until the x scale
 * reaches the target.
 */
#pragma warning disable 109, 1591, 0114, 0108
namespace CompilerGenerated
{
  using System;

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
          // Only x is tested; y and z receive the same increments. From scale 0 with localObjScale
          // 1, fadeSpeed 2 and 0.02 s frames, each frame adds 0.04, finishing after 25 frames. The
          // last step can overshoot, and an x already at or above the target ends the routine at
          // once.
          if (this.self.transform.localScale.x < this.self.localObjScale)
          {
            // localScale returns a copy, so each axis is changed on a local Vector3 and written
            // back whole.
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
          // Grow is only started; Main ends without waiting for it.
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
}

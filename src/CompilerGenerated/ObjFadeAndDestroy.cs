/*
 * Fades an object's material to transparent, then destroys the object. Main waits initialDelay
 * seconds and starts Fade by name without waiting for it. Fade runs once per frame until the alpha
 * is nearly zero.
 */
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
          // Each frame the alpha moves a fraction fadeSpeed × deltaTime of the way to zero, so it
          // decays geometrically: fadeSpeed 2 at 0.02 s frames removes 4% per frame. Below 0.004
          // the object is destroyed. A fraction of 1 or more clears the alpha in one frame,
          // because Lerp clamps it.
          if (this.self.renderer.material.color.a > 0.004F)
          {
            this.color = this.self.renderer.material.color;
            this.color.a = 0F;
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
          result = (this.Yield(1, new global::UnityEngine.WaitForSeconds(this.self.initialDelay)));
          break;
        }
        case 1:
        {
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
}

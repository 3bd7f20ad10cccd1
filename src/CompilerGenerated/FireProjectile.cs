/*
 * Arms the mega blast when a charge is available and none is armed. It sets the flag, spends one
 * charge and refreshes the icon. It then waits for PlayNukeEnabled, started with 0.5, to finish
 * before ending.
 */
#pragma warning disable 109, 1591, 0114, 0108
namespace CompilerGenerated
{
  using System;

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
          // An armed blast or zero charges ends the routine without spending anything, so the
          // count cannot drop below zero here.
          if (GameManager.nukeAvailable > 0 && global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GameManager.nukeEnabled, false))
          {
            GameManager.nukeEnabled = true;
            GameManager.nukeAvailable = checked(GameManager.nukeAvailable - 1);
            GameManager.instance.SetMegaBlastIcon(GameManager.nukeAvailable);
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

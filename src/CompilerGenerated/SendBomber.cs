/*
 * Waits five seconds, then prepares the next bomber run: clears bomberSentOnMission, picks a
 * direction, draws a new bomberTimer and switches runBomberTimer on.
 */
#pragma warning disable 109, 1591, 0114, 0108
namespace CompilerGenerated
{
  using System;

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
          result = (this.Yield(1, new global::UnityEngine.WaitForSeconds(5)));
          break;
        }
        case 1:
        {
          SendBomber.bomberSentOnMission = false;
          this.self.PickDirection();
          // For any difficulty but 0, the timer is drawn between 15% and 75% of timeLeft through a
          // dynamic call: with 200 left it falls between 30 and 150. Difficulty 0 uses the integer
          // overload, giving 10 to 39.
          if (GameManager.sel_diff != 0)
          {
            SendBomber.bomberTimer = global::UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(global::UnityEngine.Random), "Range", new object[]{global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", GameManager.timeLeft, 0.15F), global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", GameManager.timeLeft, 0.75F)}, typeof(global::UnityEngine.MonoBehaviour));
          }
          else
          {
            SendBomber.bomberTimer = global::UnityEngine.Random.Range(10, 40);
          }
          
          // Set last, after the timer already holds its new value.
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
}

/*
 * Runs destroyBomber's collision coroutine as a state machine. On a hit with takeCareOfIcon set,
 * the first step sets the frame of the BonusDisplay child named by whichGO to whichFrame and
 * pauses for one frame. The next step spawns explosionPrefab at the first contact point, turned to
 * that contact's normal. It then sends PrepareNewBomberMission to BomberCommand and destroys the
 * bomber.
 */
#pragma warning disable 109, 1591, 0114, 0108
namespace CompilerGenerated
{
  using System;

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
      // State 2 is set after the teardown, so any later MoveNext returns false and the coroutine
      // stays finished.
      if (this._state == 2)
      {
        return result;
      }
      
      // State 1 means the icon step has already run. Without takeCareOfIcon, the explosion happens
      // in the very first step.
      if (this._state != 1 && this.self.takeCareOfIcon)
      {
        this.bonusIcon = global::UnityEngine.GameObject.Find(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("BonusDisplay/", this.self.whichGO));
        // The frame is set by reflection, so this throws when the texture has no frame member.
        global::Boo.Lang.Runtime.RuntimeServices.SetProperty(this.bonusIcon.guiTexture.texture, "frame", this.self.whichFrame);
        result = (this.Yield(1, null));
        return result;
      }
      
      this.contactPoint = null;
      this.rotation = null;
      this.position = null;
      this.contactPoint = this.collision.contacts[0];
      this.rotation = global::UnityEngine.Quaternion.FromToRotation(global::UnityEngine.Vector3.up, (global::UnityEngine.Vector3)global::Boo.Lang.Runtime.RuntimeServices.GetProperty(this.contactPoint, "normal"));
      this.position = global::Boo.Lang.Runtime.RuntimeServices.GetProperty(this.contactPoint, "point");
      global::UnityEngine.Object.Instantiate(this.self.explosionPrefab, (global::UnityEngine.Vector3)this.position, (global::UnityEngine.Quaternion)this.rotation);
      this.bomberCommand = global::UnityEngine.GameObject.Find("BomberCommand/");
      this.bomberCommand.SendMessage("PrepareNewBomberMission");
      // With destroyParent set, the whole hierarchy above the bomber goes; otherwise only this
      // object is destroyed.
      if (this.self.destroyParent)
      {
        global::UnityEngine.Object.Destroy(this.self.transform.root.gameObject);
      }
      else
      {
        global::UnityEngine.Object.Destroy(this.self.gameObject);
      }
      
      // The result of Yield is discarded, so this last step returns false and the coroutine ends.
      this.Yield(2, null);
      return result;
    }
  }
}

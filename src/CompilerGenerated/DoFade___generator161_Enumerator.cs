/*
 * Fades a GUI element in over fadeLength seconds, loads a level while the element is fully opaque,
 * fades it back out over the same length and then destroys the fading object. Each MoveNext call
 * runs one frame, and _state records which phase to resume. Because the checks are ordered ifs
 * rather than a switch, a fresh or just-finished phase falls straight into the next phase's code
 * in the same call. The time field is shared by both fades and is reset to zero before each one.
 */
namespace CompilerGenerated {

[System.Serializable]
internal class DoFade___generator161_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {
    protected float time;
    protected int startAlpha;
    protected object startColor;
    protected float fadeInAlpha;
    protected object fadeInColor;
    protected int opaqueAlpha;
    protected object opaqueColor;
    protected float fadeOutAlpha;
    protected object fadeOutColor;
    protected int clearAlpha;
    protected object clearColor;
    protected object level;
    protected float fadeLength;
    protected bool destroyTexture;
    protected LevelLoadFade self;

    public DoFade___generator161_Enumerator(object level, float fadeLength, bool destroyTexture, LevelLoadFade self_)
    {
        this.level = level;
        this.fadeLength = fadeLength;
        this.destroyTexture = destroyTexture;
        this.self = self_;
    }

    public override bool MoveNext()
    {
        if (this._state == 0) {
            // Keeps the fading object alive across the level load started in state 2, so the
            // fade-out can run in the new scene.
            UnityEngine.Object.DontDestroyOnLoad(this.self.gameObject);
            this.startAlpha = 0;
            this.startColor = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.self.guiElement, "color");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(this.startColor, "a", this.startAlpha);
            // The colour is read as a value, so its changed alpha is written back to
            // guiElement.color explicitly. Every alpha change below repeats this read, modify and
            // write-back.
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.self.guiElement, "color", this.startColor) });
            this.time = 0f;
        }
        if (this._state <= 1) {
            if (this.time < this.fadeLength) {
                this.time += UnityEngine.Time.deltaTime;
                // InverseLerp clamps to 0..1. With fadeLength 0.5 and time 0.25, alpha is 0.5, and
                // a last frame that overshoots to 0.52 gives 1.
                this.fadeInAlpha = UnityEngine.Mathf.InverseLerp(0f, this.fadeLength, this.time);
                this.fadeInColor = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.self.guiElement, "color");
                Boo.Lang.Runtime.RuntimeServices.SetProperty(this.fadeInColor, "a", this.fadeInAlpha);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.self.guiElement, "color", this.fadeInColor) });
                return this.Yield(1, null);
            }
            // Forces full opacity after the loop. This also covers a fadeLength of zero or less,
            // where the loop never runs.
            this.opaqueAlpha = 1;
            this.opaqueColor = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.self.guiElement, "color");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(this.opaqueColor, "a", this.opaqueAlpha);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.self.guiElement, "color", this.opaqueColor) });
            return this.Yield(2, null);
        }
        if (this._state == 2) {
            // Runs one frame after the opaque alpha was set, so the opaque frame is shown before
            // the level changes.
            UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.Application), "LoadLevel", new object[] { this.level }, typeof(UnityEngine.MonoBehaviour));
            this.time = 0f;
        }
        if (this._state <= 3) {
            if (this.time < this.fadeLength) {
                this.time += UnityEngine.Time.deltaTime;
                // The bounds are reversed, so alpha falls from 1 to 0. With fadeLength 0.5 and
                // time 0.25 it is 0.5, and at 0.5 or later it is 0.
                this.fadeOutAlpha = UnityEngine.Mathf.InverseLerp(this.fadeLength, 0f, this.time);
                this.fadeOutColor = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.self.guiElement, "color");
                Boo.Lang.Runtime.RuntimeServices.SetProperty(this.fadeOutColor, "a", this.fadeOutAlpha);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.self.guiElement, "color", this.fadeOutColor) });
                return this.Yield(3, null);
            }
            this.clearAlpha = 0;
            this.clearColor = Boo.Lang.Runtime.RuntimeServices.GetProperty(this.self.guiElement, "color");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(this.clearColor, "a", this.clearAlpha);
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] { new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(this.self.guiElement, "color", this.clearColor) });
            return this.Yield(4, null);
        }
        if (this._state == 4) {
            // The element's texture is destroyed as well only when destroyTexture is set.
            UnityEngine.Object.Destroy(this.self.gameObject);
            if (this.destroyTexture) {
                UnityEngine.Object.Destroy((UnityEngine.Object) UnityScript.Lang.UnityRuntimeServices.ImplicitCast(Boo.Lang.Runtime.RuntimeServices.GetProperty(this.self.guiElement, "texture"), typeof(UnityEngine.Object)));
            }
            this.Yield(5, null);
        }
        return false;
    }
}

}

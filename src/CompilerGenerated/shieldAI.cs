/*
 * Times a shield. Main starts fader with GameManager.shieldTime and waits for it. fader holds the
 * shield, fades it out, then clears GameManager.shieldState and destroys the shield object.
 */
namespace CompilerGenerated {

[System.Serializable]
internal class Main___generator200_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {
    protected shieldAI self;

    public Main___generator200_Enumerator(shieldAI self_)
    {
        this.self = self_;
    }

    public override bool MoveNext()
    {
        switch (this._state) {
        case 0:
            return this.Yield(1, this.self.StartCoroutine("fader", GameManager.shieldTime));
        case 1:
            this.Yield(2, null);
            return false;
        default:
            return false;
        }
    }
}

[System.Serializable]
internal class fader___generator199_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {
    protected float fadedAlpha;
    protected UnityEngine.Color fadedColor;
    protected object s;
    protected shieldAI self;

    public fader___generator199_Enumerator(object s, shieldAI self_)
    {
        this.s = s;
        this.self = self_;
    }

    public override bool MoveNext()
    {
        switch (this._state) {
        case 0:
            // s is untyped, so one is subtracted at run time and the result is unboxed to a float.
            // With shieldTime 5, the shield stays fully visible for 4 seconds.
            return this.Yield(1, new UnityEngine.WaitForSeconds(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", this.s, 1))));
        case 1:
        case 2:
            if (this.self.renderer.material.color.a > 0) {
                // Alpha falls by 2 per second, so from 1 the fade takes about half a second,
                // roughly 30 frames at 60 per second. That brings the example's total to about 4.5
                // seconds.
                this.fadedAlpha = this.self.renderer.material.color.a - (2 * UnityEngine.Time.deltaTime);
                this.fadedColor = this.self.renderer.material.color;
                this.fadedColor.a = this.fadedAlpha;
                this.self.renderer.material.color = this.fadedColor;
                return this.Yield(2, null);
            }
            // The shield flag is cleared only after the fade ends, so the shield still counts as
            // active while it fades.
            GameManager.shieldState = false;
            UnityEngine.Object.Destroy(this.self.gameObject);
            this.Yield(3, null);
            return false;
        default:
            return false;
        }
    }
}

}

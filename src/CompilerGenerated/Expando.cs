/*
 * Drives an expanding, fading effect object through four coroutines. Main turns on the debris
 * particle emitter and then waits on Grow, started by name on the same Expando, so Main ends only
 * when Grow does. Grow widens the object on x and z each frame, fades it once it passes
 * fadeStartSize and destroys it at explosionRadius. FadeOut and Fade only lower alpha, and Fade
 * also destroys the object at the end.
 */
namespace CompilerGenerated {

[System.Serializable]
internal class Main___generator204_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {
    protected Expando self;

    public Main___generator204_Enumerator(Expando self_)
    {
        this.self = self_;
    }

    public override bool MoveNext()
    {
        switch (this._state) {
        case 0:
            this.self.debris.particleEmitter.emit = true;
            // Yielding the started coroutine makes Unity resume Main only after Grow has finished.
            return this.Yield(1, this.self.StartCoroutine("Grow"));
        case 1:
            this.Yield(2, null);
            return false;
        default:
            return false;
        }
    }
}

[System.Serializable]
internal class Grow___generator201_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {
    protected float scaleX;
    protected UnityEngine.Vector3 scaleXVector;
    protected float scaleZ;
    protected UnityEngine.Vector3 scaleZVector;
    protected float fadedAlpha;
    protected UnityEngine.Color fadedColor;
    protected Expando self;

    public Grow___generator201_Enumerator(Expando self_)
    {
        this.self = self_;
    }

    public override bool MoveNext()
    {
        switch (this._state) {
        case 0:
        case 1:
            // Only x is tested, and y is never changed. z grows at the same rate, so x and z stay
            // equal if they start equal. With expansionSpeed 10 and a 0.02 s frame, each axis
            // grows by 0.2 per frame.
            if (this.self.transform.localScale.x < this.self.explosionRadius) {
                this.scaleX = this.self.transform.localScale.x + (this.self.expansionSpeed * UnityEngine.Time.deltaTime);
                // localScale is a Vector3 value, so each axis is changed on a copy and the whole
                // vector is assigned back.
                this.scaleXVector = this.self.transform.localScale;
                this.scaleXVector.x = this.scaleX;
                this.self.transform.localScale = this.scaleXVector;
                this.scaleZ = this.self.transform.localScale.z + (this.self.expansionSpeed * UnityEngine.Time.deltaTime);
                this.scaleZVector = this.self.transform.localScale;
                this.scaleZVector.z = this.scaleZ;
                this.self.transform.localScale = this.scaleZVector;
                // Fading starts only after x passes fadeStartSize and removes fadeRate alpha per
                // second. Alpha is not clamped, so it can drop below zero before the radius is
                // reached.
                if (this.self.transform.localScale.x > this.self.fadeStartSize) {
                    this.fadedAlpha = this.self.renderer.material.color.a - (this.self.fadeRate * UnityEngine.Time.deltaTime);
                    this.fadedColor = this.self.renderer.material.color;
                    this.fadedColor.a = this.fadedAlpha;
                    this.self.renderer.material.color = this.fadedColor;
                }
                return this.Yield(1, null);
            }
            // Reached once x is at or beyond explosionRadius, including on the first call if the
            // object already starts that large.
            UnityEngine.Object.Destroy(this.self.gameObject);
            this.Yield(2, null);
            return false;
        default:
            return false;
        }
    }
}

[System.Serializable]
internal class FadeOut___generator202_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {
    protected float fadedAlpha;
    protected UnityEngine.Color fadedColor;
    protected Expando self;

    public FadeOut___generator202_Enumerator(Expando self_)
    {
        this.self = self_;
    }

    public override bool MoveNext()
    {
        switch (this._state) {
        case 0:
        case 1:
            // Stops once alpha is zero or below, and the last step can take it below zero. The
            // object is left in place.
            if (this.self.renderer.material.color.a > 0) {
                this.fadedAlpha = this.self.renderer.material.color.a - (this.self.fadeRate * UnityEngine.Time.deltaTime);
                this.fadedColor = this.self.renderer.material.color;
                this.fadedColor.a = this.fadedAlpha;
                this.self.renderer.material.color = this.fadedColor;
                return this.Yield(1, null);
            }
            this.Yield(2, null);
            return false;
        default:
            return false;
        }
    }
}

[System.Serializable]
internal class Fade___generator203_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {
    protected float fadedAlpha;
    protected UnityEngine.Color fadedColor;
    protected Expando self;

    public Fade___generator203_Enumerator(Expando self_)
    {
        this.self = self_;
    }

    public override bool MoveNext()
    {
        switch (this._state) {
        case 0:
        case 1:
            // Unlike FadeOut, this also steps when alpha is exactly zero, so the loop ends only
            // once alpha is negative. The object is then destroyed.
            if (this.self.renderer.material.color.a >= 0) {
                this.fadedAlpha = this.self.renderer.material.color.a - (this.self.fadeRate * UnityEngine.Time.deltaTime);
                this.fadedColor = this.self.renderer.material.color;
                this.fadedColor.a = this.fadedAlpha;
                this.self.renderer.material.color = this.fadedColor;
                return this.Yield(1, null);
            }
            UnityEngine.Object.Destroy(this.self.gameObject);
            this.Yield(2, null);
            return false;
        default:
            return false;
        }
    }
}

}

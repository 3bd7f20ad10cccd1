/*
 * Flashes the owning Blink's GUI text red for t seconds and then sets it back to white, as a
 * two-step coroutine that Unity resumes through MoveNext.
 */
namespace CompilerGenerated {

[System.Serializable]
internal class Blink___generator205_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {
    protected object t;
    protected Blink self;

    public Blink___generator205_Enumerator(object t, Blink self_)
    {
        this.t = t;
        this.self = self_;
    }

    public override bool MoveNext()
    {
        switch (this._state) {
        case 0:
            this.self.guiText.material.color = UnityEngine.Color.red;
            // t is untyped, so it is unboxed to a float for the wait. The text stays red for that
            // many scaled-time seconds.
            return this.Yield(1, new UnityEngine.WaitForSeconds(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(this.t)));
        case 1:
            this.self.guiText.material.color = UnityEngine.Color.white;
            this.Yield(2, null);
            return false;
        default:
            return false;
        }
    }
}

}

/*
 * Three timed coroutines that each wait a fixed time and then leave the current screen. One fades
 * to GameScore, one quits the application, and one picks a scene based on the chosen difficulty.
 */
namespace CompilerGenerated {

[System.Serializable]
internal class Waiting___generator196_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {
    public override bool MoveNext()
    {
        switch (this._state) {
        case 0:
            return this.Yield(1, new UnityEngine.WaitForSeconds(10f));
        case 1:
            // Fades through black over 0.5 seconds into GameScore, after the 10-second wait.
            LevelLoadFade.FadeAndLoadLevel("GameScore", UnityEngine.Color.black, 0.5f);
            this.Yield(2, null);
            return false;
        default:
            return false;
        }
    }
}

[System.Serializable]
internal class Waiting___generator197_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {
    public override bool MoveNext()
    {
        switch (this._state) {
        case 0:
            return this.Yield(1, new UnityEngine.WaitForSeconds(5f));
        case 1:
            UnityEngine.Application.Quit();
            this.Yield(2, null);
            return false;
        default:
            return false;
        }
    }
}

[System.Serializable]
internal class Waiting___generator198_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {
    public override bool MoveNext()
    {
        switch (this._state) {
        case 0:
            return this.Yield(1, new UnityEngine.WaitForSeconds(5f));
        case 1:
            // A sel_diff of 0 leads back to GameStart, and any other value goes to GameScore.
            if (GameManager.sel_diff == 0) {
                UnityEngine.Application.LoadLevel("GameStart");
            } else {
                UnityEngine.Application.LoadLevel("GameScore");
            }
            this.Yield(2, null);
            return false;
        default:
            return false;
        }
    }
}

}

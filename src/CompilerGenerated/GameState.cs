/*
 * Two end-of-game waits that restore normal time speed, pause, and then load a result scene. Both
 * read and write static state on GameManager.
 */
namespace CompilerGenerated {

[System.Serializable]
internal class Waiting___generator177_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {
    public override bool MoveNext()
    {
        switch (this._state) {
        case 0:
            // WaitForSeconds counts scaled time. Resetting timeScale to 1 first keeps the 2-second
            // wait from being stretched or frozen by a slowed or paused game.
            UnityEngine.Time.timeScale = 1.0f;
            return this.Yield(1, new UnityEngine.WaitForSeconds(2f));
        case 1:
            UnityEngine.Screen.showCursor = true;
            GameManager.instance.StopResetTimer();
            if (GameManager.instance.can_music()) {
                GameManager.instance.StopGameAudio();
                GameManager.instance.PlayMenuAudio();
            }
            // A dead player is sent to GameScore with youWon false. Otherwise the round counts as
            // won and GameYouWon loads.
            if (GameManager.playerDead == true) {
                GameManager.youWon = false;
                UnityEngine.Application.LoadLevel("GameScore");
            } else {
                GameManager.youWon = true;
                UnityEngine.Application.LoadLevel("GameYouWon");
            }
            this.Yield(2, null);
            return false;
        default:
            return false;
        }
    }
}

[System.Serializable]
internal class SpeedUpWait___generator178_Enumerator : Boo.Lang.AbstractGeneratorEnumerator, System.Collections.IEnumerator {
    public override bool MoveNext()
    {
        switch (this._state) {
        case 0:
            UnityEngine.Time.timeScale = 1.0f;
            return this.Yield(1, new UnityEngine.WaitForSeconds(3f));
        case 1:
            // This path always records a loss, whatever the player's state.
            GameManager.youWon = false;
            UnityEngine.Application.LoadLevel("GameScore");
            this.Yield(2, null);
            return false;
        default:
            return false;
        }
    }
}

}

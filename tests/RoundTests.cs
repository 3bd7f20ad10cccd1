// Round flow: arena set-up, the round timer, the round's end and the score screen.
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
    [Fact]
    public void ArenaPlacesTheTurretsSetsTheWindAndStartsTheRound()
    {
        BuildArenas();
        // The round is difficulty 2 with three turrets. Two steps let the arena place them and
        // start the round.
        var game = Round(2, 3);
        Host.Step();
        Host.Step();

        Assert.True(prepareGameArena.allPlaced);
        Assert.Equal(new[] { "cpuTurret1", "cpuTurret2", "cpuTurret3" }, GameManager.cpuTurretTable.Keys.Cast<string>().OrderBy(k => k));
        foreach (var i in new[] { 1, 2, 3 })
        {
            var turret = (GameObject)GameManager.cpuTurretTable["cpuTurret" + i];
            Assert.Equal("cpuTurret" + i, turret.name);
            // Each turret sits on the ground, from 1 unit below to just above zero.
            Assert.InRange(turret.transform.position.y, -1f, 0.01f);
            var ai = turret.GetComponent<CPUTurretAI>();
            // The target picker follows selectPlayer. The 3-second hunt delay matches cpuWaitTime
            // for difficulty 2 in RulesTests.
            Assert.Equal(GameManager.selectPlayer ? "FindThePlayerAndKillTheBastard" : "FindUsATurret", ai.___targetSelectState().Method.Name);
            Assert.Equal(3, ai.___huntDelay());
        }
        Assert.Equal("Windy", GameState.windStrength);
        // Canyon at difficulty 2 has wind 6, and 6 / 1000 = 0.006 is the length of the x and z
        // wind pair.
        Assert.Equal(0.006f, new Vector3(GameState.xWind, 0, GameState.zWind).magnitude, 4);
        Assert.True(game.GameAudio.audio.isPlaying);
        Assert.False(game.MenuAudio.audio.isPlaying);

        var timer = GameObject.Find("timer").GetComponent<TimerTextureSet>().texture;
        // The timer frame drops by one per second: 135 at the start, 133 two seconds later.
        Assert.Equal(135, timer.frame);
        Host.Run(2);
        Assert.Equal(133, timer.frame);
        game.GameScoring();
        Texture Digit(int i) => GameObject.Find("ScoreDisplay/score_counter" + i).GetComponent<ScoreTextureSet>().texture;
        // GameScoring leaves 100 on the six-digit display, shown as 000100.
        Assert.Equal(new[] { 0, 0, 1, 0, 0, 0 }, new[] { 1, 2, 3, 4, 5, 6 }.Select(i => Digit(i).frame));
    }

    // Sound option 3 plays music and effects, 1 effects only.
    [Theory]
    [InlineData(3)]
    [InlineData(1)]
    public void RunningOutOfTimeShowsTheOutOfTimeScreen(int sound)
    {
        BuildArenas(level => { if (level == "OutOfTime") new GameObject("timeOut").AddComponent<TimeOutScreen>(); });
        GameManager.go_sound = sound;
        var game = Round(1, 1);
        Host.Step();
        // With half a second left, time has been reset to origTime after 0.6 seconds, but the
        // round is not yet over. The end comes within the next second.
        GameManager.timeLeft = 0.5f;
        Host.Run(0.6f);
        Assert.Equal(GameManager.origTime, GameManager.timeLeft);
        Assert.False(GameManager.gameOver);
        Host.Run(1);
        Assert.True(GameManager.gameOver);
        Assert.Equal("OutOfTime", Host.LoadedLevel);
        Assert.False(game.GameAudio.audio.isPlaying);
        // Menu music follows can_music, so it plays for option 3 and stays off for option 1.
        Assert.Equal(game.can_music(), game.MenuAudio.audio.isPlaying);
        Host.Step();
        Host.MouseDown(GameObject.Find("timeOut"));
        Host.Step();
        Assert.Equal("GameScore", Host.LoadedLevel);

        // On practice the out-of-time click returns to GameStart instead of the score screen.
        GameManager.sel_diff = 0;
        Host.MouseDown(new GameObject("timeOut").AddComponent<TimeOutScreen>().gameObject);
        Host.Step();
        Assert.Equal("GameStart", Host.LoadedLevel);
    }

    [Fact]
    public void DestroyingTheLastTurretWinsAndTheWinScreenGoesOnToTheScore()
    {
        BuildArenas(level =>
        {
            if (level == "GameYouWon") WithAudio(new GameObject("won")).AddComponent<LastTowerStanding>();
        });
        var game = Round(1, 1);
        Host.Run(1);
        // A 200-point direct hit kills the only turret, and the win screen loads about two seconds
        // later.
        Cpu(1).ApplyDamageFromPlayer(new UnityScript.Lang.Array(0, 200));
        Host.Run(2.1f);
        Assert.Equal("GameYouWon", Host.LoadedLevel);
        Assert.True(GameManager.youWon);
        Assert.True(Screen.showCursor);
        Host.Step();
        // The win screen's sound has played once by its first frame.
        Assert.Equal(1, GameObject.Find("won").audio.playCount);
        Assert.False(GameManager.scoreSet);
        Host.Run(1);
        Assert.True(GameManager.scoreSet);
        // The final score adds 500, the 5000 for last standing, 100 and the time bonus.
        Assert.Equal(500 + 5000 + 100 + GameManager.scorePlusTimeTaken, GameManager.scoreFinalScore);
        // Return leaves the win screen for the score screen within 0.6 seconds.
        Host.KeyDown("return");
        Host.Run(0.6f);
        Assert.Equal("GameScore", Host.LoadedLevel);
    }

    [Fact]
    public void ADeadPlayerWhoseLastRivalStandsGoesToTheScoreScreen()
    {
        BuildArenas(level => { if (level == "GameScore") new GameObject("score").AddComponent<GetScore>(); });
        Round(1, 2);
        Host.Run(1);
        GameObject.Find("Player").GetComponent<TurretGameLogic>().ApplyDamage(200);
        Host.Step();
        Assert.True(GameManager.playerDead);
        // With the player dead, killing one of two rivals still leaves one standing, so the round
        // goes to GameScore with no win.
        Cpu(1).ApplyDamageFromPlayer(new UnityScript.Lang.Array(0, 200));
        Host.Run(2.1f);
        Assert.Equal("GameScore", Host.LoadedLevel);
        Assert.False(GameManager.youWon);
        Host.Step();
        Assert.True(GameManager.scoreSet);
        Assert.Equal(0, GameManager.scoreLastStanding);
        // Last standing scores 0 here, so the final score is 500, 100 and the time bonus.
        Assert.Equal(500 + 100 + GameManager.scorePlusTimeTaken, GameManager.scoreFinalScore);
    }

    [Fact]
    public void EscapeAfterDeathEndsTheRound()
    {
        BuildArenas();
        Round(1, 2);
        Host.Run(1);
        GameObject.Find("Player").GetComponent<TurretGameLogic>().ApplyDamage(200);
        Host.Step();
        Assert.Contains("hit Escape", GameObject.Find("GUI/onlineHelp").guiText.text);
        // Escape resets a raised time scale to 1.
        Time.timeScale = 3;
        Host.KeyDown("escape");
        Host.Step();
        Assert.Equal(1, Time.timeScale);
        // The level stays for 2.9 seconds after Escape and has switched to the score screen by
        // 3.1.
        Host.Run(2.9f);
        Assert.Equal("CanyonLevel", Host.LoadedLevel);
        Host.Run(0.2f);
        Assert.Equal("GameScore", Host.LoadedLevel);
        Assert.False(GameManager.youWon);
    }
}

// GameManager's rules: names and numbers, difficulty figures, the arena pick, the score display,
// the round timer and the round's figures.
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesTests : GameTest
{
    [Fact]
    public void LevelAndDifficultyNamesAndNumbersMapBothWays()
    {
        var game = Boot();
        string[] levels = { "AlpineLevel", "SnowLevel", "CanyonLevel", "MonolithLevel", "FaultlineLevel", "IslandsLevel", "LavaLevel", "MoonLevel", "RingLevel" };
        // Numbers 1 to 9 map to the nine arenas in order and back again.
        // PickMeAnUnplayedRandomLevel(n) sets arena n, walked here from 9 down to 1.
        for (var i = 1; i <= 9; i++)
        {
            game.GrabUserSelectedLevel(i);
            Assert.Equal(levels[i - 1], GameManager.whichLevel);
            Assert.Equal(i, game.LevelNum(levels[i - 1]));
            game.PickMeAnUnplayedRandomLevel(10 - i);
            Assert.Equal(levels[9 - i], GameManager.whichLevel);
        }
        // Out-of-range 10 falls back to AlpineLevel, and an unknown name gives 0.
        game.GrabUserSelectedLevel(10);
        Assert.Equal("AlpineLevel", GameManager.whichLevel);
        Assert.Equal(0, game.LevelNum("Nowhere"));
        string[] names = { "practice", "beginner", "advance", "expert", "uberhell" };
        for (var i = 0; i < 5; i++)
        {
            Assert.Equal(names[i], game.ReturnLevelText(i));
            Assert.Equal(i, game.ReturnLevelNumber(names[i]));
        }
        // Difficulty names run from 0 practice to 4 uberhell. 5 has no name, and an unknown name
        // maps to 0.
        Assert.Null(game.ReturnLevelText(5));
        Assert.Equal(0, game.ReturnLevelNumber("nightmare"));
    }

    /// <summary>
    /// Each row gives a difficulty and arena and the expected wind, computer wait and round time.
    /// Practice gets 999 seconds. Wind depends on the arena: Snow has 0 but Canyon has 6 at
    /// difficulty 2. Difficulty 7 gets the figures of 1.
    /// </summary>
    [Theory]
    [InlineData(0, "CanyonLevel", 0f, 6, 999f)]
    [InlineData(1, "CanyonLevel", 0f, 6, 187f)]
    [InlineData(2, "SnowLevel", 0f, 3, 136f)]
    [InlineData(2, "CanyonLevel", 6f, 3, 136f)]
    [InlineData(3, "MonolithLevel", 2f, 1, 151f)]
    [InlineData(3, "CanyonLevel", 16f, 1, 91f)]
    [InlineData(4, "CanyonLevel", 10f, 2, 106f)]
    [InlineData(7, "CanyonLevel", 0f, 6, 187f)]
    public void ArePrefsSetGivesEachDifficultyAndArenaItsFigures(int difficulty, string arena, float wind, int wait, float time)
    {
        var game = Boot();
        GameManager.sel_diff = difficulty;
        GameManager.sel_enemies = 3;
        // The figures follow the arena picked for this round, not the one played before it.
        GameManager.DEMO = false;
        GameManager.sel_env = game.LevelNum(arena);
        // A different arena is stored first, so the final check shows ArePrefsSet replaced it from
        // sel_env.
        GameManager.whichLevel = arena == "SnowLevel" ? "MonolithLevel" : "SnowLevel";
        game.ArePrefsSet();
        Assert.Equal(wind, GameManager.gameWind);
        // gameWindReal is the wind over 1000; for example 16 on expert Canyon gives 0.016.
        Assert.Equal(wind / 1000, GameManager.gameWindReal);
        Assert.Equal(wait, GameManager.cpuWaitTime);
        Assert.Equal(time, System.Convert.ToSingle(GameManager.origTime));
        Assert.Equal(GameManager.origTime, GameManager.timeLeft);
        Assert.Equal(arena, GameManager.whichLevel);
    }

    [Fact]
    public void RandomArenaNeverRepeatsTheLastRandomOneAndAFixedChoiceIsKept()
    {
        var game = Boot();
        GameManager.DEMO = false;
        GameManager.sel_env = 0;
        // Each of 40 random picks with sel_env 0 differs from the arena remembered before it and
        // stays in 1 to 9.
        for (var i = 0; i < 40; i++)
        {
            var last = GameManager.whichLevelHaveIPlayed;
            game.SelectGameArenaRandomOrNot();
            Assert.NotEqual(last, GameManager.whichLevel);
            Assert.InRange(game.LevelNum(GameManager.whichLevel), 1, 9);
        }
        var remembered = GameManager.whichLevelHaveIPlayed;
        // A fixed choice of 7 gives LavaLevel and leaves the remembered random arena unchanged.
        GameManager.sel_env = 7;
        game.SelectGameArenaRandomOrNot();
        Assert.Equal("LavaLevel", GameManager.whichLevel);
        Assert.Equal(remembered, GameManager.whichLevelHaveIPlayed);
    }

    [Fact]
    public void DisplayScoreSendsSixDigitsAndClampsBelowZero()
    {
        var game = Boot();
        Hud();
        game.SetUpScoreDisplay();
        Texture Digit(int i) => GameObject.Find("ScoreDisplay/score_counter" + i).GetComponent<ScoreTextureSet>().texture;
        GameManager.gameScore = 7495;
        game.DisplayScore();
        // 7495 fills the six digits as 007495.
        Assert.Equal(new[] { 0, 0, 7, 4, 9, 5 }, new[] { 1, 2, 3, 4, 5, 6 }.Select(i => Digit(i).frame));
        GameManager.gameScore = -20;
        // Outside practice a score below zero is clamped to 0.
        game.DisplayScore();
        Assert.Equal(0, GameManager.gameScore);
        Assert.Equal(0, Digit(3).frame);
        GameManager.gameScore = 1234567;
        // A seven-digit score leaves the third digit at 0.
        game.DisplayScore();
        Assert.Equal(0, Digit(3).frame);
        GameManager.sel_diff = 0;
        GameManager.gameScore = -5;
        game.DisplayScore();
        // On practice a negative score is left as it is.
        Assert.Equal(-5, GameManager.gameScore);
    }

    [Fact]
    public void RunTimerCountsBonusTimeOnceAndStopsRealTimeWhenThePlayerIsDead()
    {
        var game = Boot();
        GameManager.timeLeft = 100f;
        GameManager.realTime = 0;
        GameManager.timeAdded = 10;
        // The first call adds the 10 bonus seconds and takes 0.02, giving 109.98. The second takes
        // only 0.02, so the bonus counts once, and real time reaches 0.04.
        Assert.Equal(109.98f, (float)game.RunTimer(), 3);
        Assert.Equal(109.96f, (float)game.RunTimer(), 3);
        Assert.Equal(0.04f, System.Convert.ToSingle(GameManager.realTime), 3);
        GameManager.playerDead = true;
        // Once the player is dead, real time stays at 0.04 while the round clock still drops to
        // 109.94.
        game.RunTimer();
        Assert.Equal(0.04f, System.Convert.ToSingle(GameManager.realTime), 3);
        Assert.Equal(109.94f, System.Convert.ToSingle(GameManager.timeLeft), 3);
    }

    [Fact]
    public void CalculateGameScoreFollowsItsOwnExample()
    {
        var game = Boot();
        GameManager.sel_diff = 1;
        GameManager.sel_enemies = 4;
        GameManager.gameScore = 2000;
        GameManager.playerScore = 4;
        GameManager.realTime = 95f;
        GameManager.youWon = true;
        // Winning with 2000 points on difficulty 1 gives 5000 for last standing, a game score of
        // 2400 and 95 seconds: 5000 + 2400 + 95 = 7495.
        game.CalculateGameScore();
        Assert.Equal(7495, GameManager.scoreFinalScore);
        Assert.Equal(5000, GameManager.scoreLastStanding);
        Assert.Equal(2400, GameManager.scoreGameScore);
        Assert.Equal(95, GameManager.scoreTimeLasted);

        GameManager.playerDead = true;
        GameManager.scoreBombers = 1000;
        GameManager.scoreDropships = 2000;
        game.CalculateGameScore();
        // A dead player loses the 5000 and gains the 3000 from bombers and dropships. That leaves
        // 2400 for the game score, 95 seconds and the 3000.
        Assert.Equal(2000 + 95 + 400 + 3000, GameManager.scoreFinalScore);
        Assert.Equal(0, GameManager.lastStanding);
    }
}

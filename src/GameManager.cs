/*
 * Holds the game's shared state in static fields and runs one round. Awake loads settings from
 * PlayerPrefs, or fixed values in demo mode. ArePrefsSet then picks the arena and sets wind, CPU
 * pace and round length. StartGame finds the HUD timer and the six score-digit objects, and Update
 * moves the countdown on each frame until it runs out. GameScoring and DisplayScore keep the
 * running score on the HUD, and CalculateGameScore totals the end-of-round figures. Many fields
 * are typed object and go through the Boo and UnityScript runtime helpers, so their arithmetic and
 * property access are resolved at run time.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Shared handle to the manager. Main fills it from the scene only when it is still null, and
    /// OnApplicationQuit clears it.
    /// </summary>
    public static GameManager instance;

    private string vn = "1.7.7";
    /// <summary>
    /// While true, Awake skips the saved turret, arena, difficulty and account values and uses
    /// fixed ones instead. SelectGameArenaRandomOrNot also always returns CanyonLevel in this mode.
    /// </summary>
    public static bool DEMO = true;
    public static bool canPlay = false;
    public static bool pausing = false;
    public static bool ready = false;
    public static bool hsset = false;
    public static bool playerFired = false;
    public static bool playerProjectileInFlight = false;
    public static string errorMessage = "";
    /// <summary>
    /// Set per difficulty by ArePrefsSet: 6 at practice and beginner, then 3, 1 and 2 for
    /// difficulties 2, 3 and 4.
    /// </summary>
    public static int cpuWaitTime = 5;
    /// <summary>
    /// Set per difficulty by ArePrefsSet: 0.55 at the two easiest levels, 0.85 at difficulty 2 and
    /// 1 above that.
    /// </summary>
    public static float cpuDumbness = 1f;
    /// <summary>
    /// Wind strength chosen by ArePrefsSet from difficulty and arena. gameWindReal holds the same
    /// value divided by 1000, so a wind of 16 becomes 0.016.
    /// </summary>
    public static float gameWind = 0f;
    public static float gameWindReal = 0f;
    /// <summary>
    /// Read once, when the static fields are first set up, and never refreshed anywhere in this
    /// class.
    /// </summary>
    public static int screenWidth = Screen.width;
    public static object countdownGUITexture;
    public static object healthGUITexture;
    public static object velocityGUITexture;
    public static bool playerDead = false;
    /// <summary>
    /// The last arena picked at random. The random branch of SelectGameArenaRandomOrNot re-rolls
    /// until it gets a different one, so two random rounds in a row never share an arena.
    /// </summary>
    public static string whichLevelHaveIPlayed = "";
    public static string whichLevel = "";

    public static Hashtable cpuTurretTable = new Hashtable();
    /// <summary>
    /// In non-demo mode, Awake stores the saved "filterHS" value here under the same key,
    /// defaulting to 0.
    /// </summary>
    public static Hashtable pbSettings = new Hashtable();

    /// <summary>
    /// Number of CPU opponents. It is loaded from PlayerPrefs and lengthens the round in
    /// ArePrefsSet.
    /// </summary>
    public static int sel_enemies = 1;
    public static int sel_turret = 1;
    /// <summary>
    /// Arena choice: 1 to 9 name a fixed arena for GrabUserSelectedLevel, and 0 asks for a random
    /// one.
    /// </summary>
    public static int sel_env;
    /// <summary>
    /// Difficulty from 0 to 4, mapped to the texts practice, beginner, advance, expert and uberhell
    /// by ReturnLevelText and ReturnLevelNumber.
    /// </summary>
    public static int sel_diff = 1;
    public static string email = "";

    public static int filterHS;
    public static string userid = "";
    /// <summary>
    /// Set after the first GrabBonusIconsGOs call. Each icon setter checks it, so the scene lookups
    /// run once instead of on every icon change.
    /// </summary>
    public static bool grabbedBonusIconsGOs = false;

    // Section: Bonus Icons and Bonus Weapons
    public static int nukeAvailable = 0;
    public static int missileAvailable = 0;
    public static bool fromMissile = false;
    public static bool nukeEnabled = false;
    public static int healthBunkerCount = 0;
    public static int nukeBunkerCount = 0;
    public static int bonusBunkerCount = 0;
    public static bool megahealthAvailable = false;

    public static bool shieldState = false;
    public static bool shieldAvailable = false;
    public static int shieldBunkerCount = 0;
    public static int shieldTime = 5;

    public static bool dropshipActive = false;
    public static Vector3 tempDropshipPos;

    // Section: Bonus Icon over Health Icon
    public static UnityScript.Lang.Array replaceTurret = new UnityScript.Lang.Array();
    /// <summary>
    /// Bonus HUD objects found by GrabBonusIconsGOs under the "BonusDisplay" object. The icon
    /// setters switch the texture frame on each of them.
    /// </summary>
    private object bonusHealth;
    private object bonusMegaHealth;
    private object bonusMissile;
    private object bonusNuke;
    private object bonusRadar;
    private object bonusBomber;
    private int healthIconCount = 0;
    private int nukeIconCount = 0;
    private object bonusShield;

    // Section: Bonus Icon over Vehicle ICon
    public static Transform coolCamGO;
    private object bonusStoreRotate;

    // Section: Score Display
    private object ScoreText1;
    /// <summary>
    /// With ScoreText1 above, these hold the six HUD digit objects, from left to right, found by
    /// SetUpScoreDisplay. DisplayScore sends one digit to each.
    /// </summary>
    private object ScoreText2;
    private object ScoreText3;
    private object ScoreText4;
    private object ScoreText5;
    private object ScoreText6;

    // Section: Dropship Settings
    public static int dropshipMax = 6;

    // Section: Game Counters
    public static int dropshipsDestroyed = 0;
    public static int bombersDestroyed = 0;
    public static int bunkerMDestroyed = 0;
    public static int bunkerSDestroyed = 0;
    public static int bunkerHDestroyed = 0;
    public static int bunkerCDestroyed = 0;
    public static int bunkerMiDestroyed = 0;
    public static int bunkerMHDestroyed = 0;
    public static int enemiesDestroyed = 0;
    public static int enemiesFought = 0;
    public static int radiusblastHits = 0;
    public static int directHits = 0;
    public static int shotsFired = 0;
    /// <summary>
    /// Placeholder text shown until stats are stored after a game.
    /// </summary>
    public static string LastGameStats = "You haven't played any games yet this session!";

    // Section: Turret Settings
    public static bool storePRotationState = false;
    public static bool storeHRotationState = false;
    public static bool storeMuzzState = false;
    public static bool pitchReset = false;
    public static bool headingReset = false;
    public static bool muzzReset = false;

    // Section: Game States
    public static int howManyEscapes = 0;
    public static int haveHit = 0;
    /// <summary>
    /// CalculateGameScore adds the last-standing bonus only when this is true and playerDead is
    /// false. Update clears it when the clock runs out.
    /// </summary>
    public static bool youWon = false;
    public static bool gameOver = false;

    // Section: Score Keeping
    public static int scoreTurretsFought = 0;
    /// <summary>
    /// Summary figures that CalculateGameScore fills at the end of a round. scoreBombers and
    /// scoreDropships are only read there, never set in this class.
    /// </summary>
    public static int scoreTurretsDestroyed = 0;
    public static int scoreTimeLasted = 0;
    public static int scoreGameScore = 0;
    public static int scoreLastStanding = 0;
    public static int scoreTurretsKilled = 0;
    public static int scorePlusTimeTaken = 0;
    public static int scoreFinalScore = 0;
    public static int scoreBombers = 0;
    public static int scoreDropships = 0;
    public static int scoreHBunkers = 0;
    public static int scoreMBunkers = 0;
    public static int scoreCBunkers = 0;
    public static int scoreSBunkers = 0;
    public static int playerScore = 0;
    public static string playWhichTurretSound = "";

    // Section: Scoring System
    public static int gameScore = 0;
    /// <summary>
    /// Set to 1 or 0 by CalculateGameScore, following whether the last-standing bonus was awarded.
    /// </summary>
    public static int lastStanding = 0;

    // Section: Graphics Options
    public static int go_motionblur = 1;
    public static int go_fps = 1;
    public static int go_scores = 1;
    public static int go_mouse = 0;
    /// <summary>
    /// Sound mode read by can_sfx and can_music: 0 gives neither, 1 effects only, 2 music only and
    /// 3 both.
    /// </summary>
    public static int go_sound = 3;
    public static int go_hud = 1;
    public static bool scoreSet = false;

    // Section: Select Player Turret
    public static bool selectPlayer = false;
    /// <summary>
    /// selectPlayer, above, is set at random by ArePrefsSet only for difficulties 3 and 4, with
    /// roughly a six-in-ten chance of being true.
    /// </summary>
    public static bool playerSelected = false;

    // Section: HUD Timer
    private object countDownGUI;
    private object countdownTextGO;
    /// <summary>
    /// Update runs the countdown only while this is true. StartGame sets it, and both a timeout and
    /// StopResetTimer clear it.
    /// </summary>
    bool startTimer = false;
    /// <summary>
    /// Round length in seconds, a boxed float set by ArePrefsSet. The timer returns to it after
    /// each round.
    /// </summary>
    public static object origTime;
    /// <summary>
    /// Seconds the player has stayed alive this round. RunTimer adds frame time to it only while
    /// playerDead is false.
    /// </summary>
    public static object realTime;
    /// <summary>
    /// Extra seconds waiting to be added. RunTimer folds them into timeLeft on its next call and
    /// then sets this back to 0.
    /// </summary>
    public static object timeAdded;
    public static object timeLeft;
    private int timeToAdd = 15;
    /// <summary>
    /// Allows the per-frame timer texture update. StartGame sets it and StopResetTimer clears it.
    /// </summary>
    private bool findGONow = false;

    // Section: Turret Select Mechanisms
    public static object playerTurret;
    public static object gameDifficulty;
    public static object gameArena;
    public static object playersName;


    /// <summary>
    /// Objects assigned in the Inspector. The Play and Stop methods below drive their attached
    /// audio sources.
    /// </summary>
    public GameObject GameAudio;
    public GameObject MenuAudio;

    /// <summary>
    /// Clears the shared handle so nothing keeps pointing at a manager that is being torn down.
    /// </summary>
    public void OnApplicationQuit()
    {
        instance = null;
    }

    /// <summary>
    /// Keeps the manager alive across scene loads and resets the time scale. Each PlayerPrefs read
    /// uses the field's current value as its default, so a key that was never saved leaves the
    /// initializer in place.
    /// </summary>
    public void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(this);
        Time.timeScale = 1f;
        go_sound = PlayerPrefs.GetInt("go_sound", go_sound);
        go_motionblur = PlayerPrefs.GetInt("go_motionblur", go_motionblur);
        go_fps = PlayerPrefs.GetInt("go_fps", go_fps);
        go_mouse = PlayerPrefs.GetInt("go_mouse", go_mouse);
        go_hud = PlayerPrefs.GetInt("go_hud", go_hud);
        go_scores = PlayerPrefs.GetInt("go_scores", go_scores);
        sel_enemies = PlayerPrefs.GetInt("Number Of Opponents", sel_enemies);
        if (!DEMO)
        {
            sel_turret = PlayerPrefs.GetInt("Player Turret", sel_turret);
            sel_env = PlayerPrefs.GetInt("Game Arena", sel_env);
            userid = PlayerPrefs.GetString("hsCache", userid);
            email = PlayerPrefs.GetString("hsEmail", email);
            // Difficulty is saved as text. The default is the text for the current sel_diff, and
            // it is then turned back into a number. An unknown text maps to 0, which is practice.
            gameDifficulty = PlayerPrefs.GetString("Game Difficulty", ReturnLevelText(sel_diff));
            sel_diff = ReturnLevelNumber((string) gameDifficulty);
            pbSettings["filterHS"] = PlayerPrefs.GetInt("filterHS", 0);
        }
        else
        {
            // Demo values: turret 2, arena 3, HUD scores off and beginner difficulty. Any saved
            // choices are ignored.
            sel_turret = 2;
            sel_env = 3;
            go_scores = 0;
            gameDifficulty = "beginner";
            sel_diff = ReturnLevelNumber((string) gameDifficulty);
        }
    }

    // Section: Run Game Timer and pass in GUI texture elements to addStuff
    public void Update()
    {
        // RunTimer is called every frame while the timer runs, and its result is compared with 0
        // through the runtime operator because timeLeft is boxed.
        if (startTimer)
        {
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(
                    RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual",
                        RunTimer(), 0)))
            {
                // When time runs out, the timer stops and timeLeft goes back to the full round
                // length, ready for the next round. Waiting is started with 1 and "OutOfTime" only
                // if the round has not already ended through gameOver or the player's death.
                Time.timeScale = 1f;
                startTimer = false;
                timeLeft = origTime;
                youWon = false;
                if (!gameOver && !playerDead)
                {
                    StartCoroutine(Waiting(1, "OutOfTime"));
                }
            }
            else
            {
                if (findGONow)
                {
                    // Skips the update when the "timer" lookup found nothing, so a scene without
                    // that object does not receive the message.
                    if (Boo.Lang.Runtime.RuntimeServices.ToBool(countdownTextGO))
                    {
                        UnityScript.Lang.UnityRuntimeServices.Invoke(countdownTextGO, "SendMessage",
                            new object[] { "SetTimerTexture", timeLeft }, typeof(MonoBehaviour));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets whichLevel for the next round. Demo mode forces one arena, a nonzero sel_env picks that
    /// arena, and 0 picks at random.
    /// </summary>
    public void SelectGameArenaRandomOrNot()
    {
        var lvl = 0;
        if (DEMO)
        {
            whichLevel = "CanyonLevel";
        }
        else if (sel_env != 0)
        {
            GrabUserSelectedLevel(sel_env);
        }
        else
        {
            // The integer Random.Range excludes its upper bound, so this draws 1 to 9, which are
            // exactly the values GrabUserSelectedLevel maps.
            lvl = Random.Range(1, 10);
            GrabUserSelectedLevel(lvl);
            // Re-rolls until the arena differs from the last random one. With nine arenas this
            // ends quickly.
            while (whichLevel == whichLevelHaveIPlayed || lvl == 10)
            {
                lvl = Random.Range(1, 10);
                GrabUserSelectedLevel(lvl);
            }

            // Records the pick so the next random round avoids it.
            whichLevelHaveIPlayed = whichLevel;
        }
    }

    /// <summary>
    /// Maps 1 to 9 to the arena scene names. Any other value leaves whichLevel unchanged.
    /// </summary>
    public void GrabUserSelectedLevel(int lvl)
    {
        if (lvl == 1)
        {
            whichLevel = "AlpineLevel";
        }
        else if (lvl == 2)
        {
            whichLevel = "SnowLevel";
        }
        else if (lvl == 3)
        {
            whichLevel = "CanyonLevel";
        }
        else if (lvl == 4)
        {
            whichLevel = "MonolithLevel";
        }
        else if (lvl == 5)
        {
            whichLevel = "FaultlineLevel";
        }
        else if (lvl == 6)
        {
            whichLevel = "IslandsLevel";
        }
        else if (lvl == 7)
        {
            whichLevel = "LavaLevel";
        }
        else if (lvl == 8)
        {
            whichLevel = "MoonLevel";
        }
        else if (lvl == 9)
        {
            whichLevel = "RingLevel";
        }
    }

    /// <summary>
    /// The reverse of GrabUserSelectedLevel. A name it does not know returns 0.
    /// </summary>
    public int LevelNum(string lvl)
    {
        var r = 0;
        if (lvl == "AlpineLevel")
        {
            r = 1;
        }
        else if (lvl == "SnowLevel")
        {
            r = 2;
        }
        else if (lvl == "CanyonLevel")
        {
            r = 3;
        }
        else if (lvl == "MonolithLevel")
        {
            r = 4;
        }
        else if (lvl == "FaultlineLevel")
        {
            r = 5;
        }
        else if (lvl == "IslandsLevel")
        {
            r = 6;
        }
        else if (lvl == "LavaLevel")
        {
            r = 7;
        }
        else if (lvl == "MoonLevel")
        {
            r = 8;
        }
        else if (lvl == "RingLevel")
        {
            r = 9;
        }

        return r;
    }

    //Score Keeping
    public void GameScoring()
    {
        // Counts one kill, and CalculateGameScore later reads this count as turrets destroyed. The
        // points are 500 times the difficulty, so three kills on difficulty 3 give 4500. At
        // difficulty 0 no points are added and the display is not redrawn.
        playerScore++;
        if (sel_diff == 1)
        {
            gameScore += 500;
            DisplayScore();
        }
        else if (sel_diff == 2)
        {
            gameScore += 1000;
            DisplayScore();
        }
        else if (sel_diff == 3)
        {
            gameScore += 1500;
            DisplayScore();
        }
        else if (sel_diff == 4)
        {
            gameScore += 2000;
            DisplayScore();
        }
    }

    /// <summary>
    /// Redraws the six HUD digits from gameScore. It does nothing at difficulty 0, and
    /// SetUpScoreDisplay must already have found the digit objects.
    /// </summary>
    public void DisplayScore()
    {
        int value;
        if (sel_diff > 0)
        {
            // Scores below zero are clamped so the padded string never holds a minus sign.
            if (gameScore < 0)
            {
                gameScore = 0;
            }

            // Pads the score to six digits: 4500 becomes "004500", so the six objects get 0, 0, 4,
            // 5, 0 and 0. A score of 1,000,000 or more has seven characters, fails the length
            // check, and leaves the old digits on screen.
            var str = gameScore.ToString().PadLeft(6, '0');
            if (str.Length == 6)
            {
                int i;
                for (i = 0; i < 6; i++)
                {
                    // Each single character is parsed on its own and sent as the digit for its
                    // position.
                    value = int.Parse(str.Substring(i, 1));
                    var eachNumberInScore = i + 1;
                    if (eachNumberInScore == 1)
                    {
                        UnityScript.Lang.UnityRuntimeServices.Invoke(ScoreText1, "SendMessage", new object[] { "SetScoreTexture", value }, typeof(MonoBehaviour));
                    }
                    else if (eachNumberInScore == 2)
                    {
                        UnityScript.Lang.UnityRuntimeServices.Invoke(ScoreText2, "SendMessage", new object[] { "SetScoreTexture", value }, typeof(MonoBehaviour));
                    }
                    else if (eachNumberInScore == 3)
                    {
                        UnityScript.Lang.UnityRuntimeServices.Invoke(ScoreText3, "SendMessage", new object[] { "SetScoreTexture", value }, typeof(MonoBehaviour));
                    }
                    else if (eachNumberInScore == 4)
                    {
                        UnityScript.Lang.UnityRuntimeServices.Invoke(ScoreText4, "SendMessage", new object[] { "SetScoreTexture", value }, typeof(MonoBehaviour));
                    }
                    else if (eachNumberInScore == 5)
                    {
                        UnityScript.Lang.UnityRuntimeServices.Invoke(ScoreText5, "SendMessage", new object[] { "SetScoreTexture", value }, typeof(MonoBehaviour));
                    }
                    else if (eachNumberInScore == 6)
                    {
                        UnityScript.Lang.UnityRuntimeServices.Invoke(ScoreText6, "SendMessage", new object[] { "SetScoreTexture", value }, typeof(MonoBehaviour));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the end-of-round totals. Take beginner, a win with three kills (gameScore 1500) and
    /// realTime 95: the final score is 1500 + 5000 + 95 + 300 = 6895, plus bombers and dropships,
    /// and scoreGameScore ends at 1800.
    /// </summary>
    public void CalculateGameScore()
    {
        scoreGameScore = gameScore;
        scoreFinalScore = scoreGameScore;
        // Opponents faced this round plus any counted in enemiesFought.
        scoreTurretsFought = enemiesFought + sel_enemies;
        scoreTurretsDestroyed = playerScore;
        // Time lasted is realTime rounded to whole seconds.
        scoreTimeLasted = (int) Mathf.Round(RuntimeServices.UnboxSingle(realTime));

        if (youWon && !playerDead)
        {
            if (sel_diff == 1)
            {
                scoreFinalScore += 5000;
                scoreLastStanding = 5000;
            }
            else if (sel_diff == 2)
            {
                scoreFinalScore += 7500;
                scoreLastStanding = 7500;
            }
            else if (sel_diff == 3)
            {
                scoreFinalScore += 10000;
                scoreLastStanding = 10000;
            }
            else if (sel_diff == 4)
            {
                scoreFinalScore += 15000;
                scoreLastStanding = 15000;
            }

            lastStanding = 1; // for postscore to build proper data
        }
        else
        {
            lastStanding = 0;
            scoreLastStanding = 0;
        }

        // Time survived is also added to the final score as whole seconds.
        scorePlusTimeTaken = RuntimeServices.UnboxInt32(realTime);
        scoreFinalScore += scorePlusTimeTaken;
        // Each kill adds a flat 100 to both the game score and the final score, on top of the
        // difficulty points already in gameScore.
        scoreTurretsKilled = playerScore * 100;
        scoreGameScore += scoreTurretsKilled;
        scoreFinalScore += scoreTurretsKilled;
        scoreFinalScore += scoreBombers;
        scoreFinalScore += scoreDropships;
    }
    //end scoring

    // timer start and stop
    public void StartGame()
    {
        // Resets the score and starts the countdown. It must run after ArePrefsSet, because the
        // timer setup reads origTime, and after the HUD objects exist in the loaded scene.
        gameScore = 0;
        startTimer = true;
        findGONow = true;
        SetUpHUDTimer();
        SetUpScoreDisplay();
    }

    /// <summary>
    /// Steps the clock by one frame. Pending extra time is added first, then alive time is counted,
    /// then frame time is taken off. With timeLeft 10, timeAdded 15 and a frame of 0.02 seconds, it
    /// returns 24.98.
    /// </summary>
    public object RunTimer()
    {
        timeLeft = RuntimeServices.InvokeBinaryOperator("op_Addition", timeLeft, timeAdded);
        timeAdded = 0;

        if (!playerDead)
        {
            realTime = RuntimeServices.InvokeBinaryOperator("op_Addition", realTime, Time.deltaTime);
        }

        timeLeft = RuntimeServices.InvokeBinaryOperator("op_Subtraction", timeLeft, Time.deltaTime);
        return timeLeft;
    }

    /// <summary>
    /// Picks the arena, then sets wind, CPU behaviour and round length from sel_diff and that
    /// arena.
    /// </summary>
    public void ArePrefsSet()
    {
        // The arena is picked first because the wind and the Monolith time bonus below depend on
        // whichLevel.
        SelectGameArenaRandomOrNot();
        if (sel_diff == 0)
        {
            gameWind = 0;
            gameWindReal = gameWind / 1000;
            cpuDumbness = 0.55f;
            cpuWaitTime = 6;
            // Practice has no wind, slow CPUs and an effectively long round of 999 seconds.
            origTime = 999f;
        }
        else if (sel_diff == 1)
        {
            gameWind = 0;
            gameWindReal = gameWind / 1000;
            cpuDumbness = 0.55f;
            cpuWaitTime = 6;
            // Beginner: 181 seconds plus 2 per opponent, so three opponents give 187.
            origTime = 181f + (sel_enemies * 2);
        }
        else if (sel_diff == 2)
        {
            // Snow has no wind at this difficulty. Every other arena gets 6.
            if (whichLevel == "SnowLevel")
            {
                gameWind = 0;
            }
            else
            {
                gameWind = 6;
            }

            gameWindReal = gameWind / 1000;

            cpuDumbness = 0.85f;
            cpuWaitTime = 3;
            // Advance: 121 seconds plus 5 per opponent.
            origTime = 121f + (sel_enemies * 5);
        }
        else if (sel_diff == 3)
        {
            if (whichLevel == "SnowLevel")
            {
                gameWind = 0;
            }
            else if (whichLevel == "MonolithLevel")
            {
                gameWind = 2;
            }
            else
            {
                gameWind = 16;
            }

            gameWindReal = gameWind / 1000;
            cpuDumbness = 1f;
            cpuWaitTime = 1;
            // Expert: 61 seconds plus 10 per opponent, so three opponents give 91.
            origTime = 61f + (sel_enemies * 10);

            // Random.Range(0, 10) returns 0 to 9, so six of the ten values set selectPlayer.
            if (Random.Range(0, 10) <= 5)
            {
                selectPlayer = true;
            }
            else
            {
                selectPlayer = false;
            }
        }
        else if (sel_diff == 4)
        {
            // The round length here is 91 + sel_enemies + 12, so three opponents give 106. It is
            // assigned again unchanged below.
            origTime = 91f + (sel_enemies + 12);
            if (whichLevel == "SnowLevel")
            {
                gameWind = 0;
            }
            else if (whichLevel == "MonolithLevel")
            {
                gameWind = 2;
            }
            else
            {
                gameWind = 10;
            }

            gameWindReal = gameWind / 1000;
            cpuDumbness = 1f;
            cpuWaitTime = 2;
            origTime = 91f + (sel_enemies + 12);

            if (Random.Range(0, 10) <= 5)
            {
                selectPlayer = true;
            }
            else
            {
                selectPlayer = false;
            }
        }
        else
        {
            // Any other difficulty value gets beginner settings and its text is reset to
            // "beginner". sel_diff itself is not changed.
            gameWind = 0;
            gameWindReal = gameWind / 1000;
            cpuDumbness = 0.55f;
            cpuWaitTime = 6;
            origTime = 181f + (sel_enemies * 2);

            gameDifficulty = "beginner";
        }

        // Monolith adds 60 seconds to every difficulty, so beginner with three opponents becomes
        // 247.
        if (whichLevel == "MonolithLevel")
        {
            origTime = RuntimeServices.InvokeBinaryOperator("op_Addition", origTime, 60);
        }

        // timeLeft starts at the full round length.
        timeLeft = origTime;
    }

    /// <summary>
    /// Stops the countdown and its texture updates, and restores the full round length.
    /// </summary>
    public void StopResetTimer()
    {
        startTimer = false;
        findGONow = false;
        timeLeft = origTime;
    }

    /// <summary>
    /// Finds the "timer" object and shows the round length minus one second as its first value, so
    /// ArePrefsSet must have set origTime first.
    /// </summary>
    public void SetUpHUDTimer()
    {
        countdownTextGO = GameObject.Find("timer");
        UnityScript.Lang.UnityRuntimeServices.Invoke(countdownTextGO, "SendMessage",
            new object[] { "SetTimerTexture", RuntimeServices.InvokeBinaryOperator("op_Subtraction", origTime, 1) }, typeof(MonoBehaviour));
    }

    public void SetUpScoreDisplay()
    {
        // Each path lookup returns null if that object is missing from the scene.
        ScoreText1 = GameObject.Find("ScoreDisplay/score_counter1");
        ScoreText2 = GameObject.Find("ScoreDisplay/score_counter2");
        ScoreText3 = GameObject.Find("ScoreDisplay/score_counter3");
        ScoreText4 = GameObject.Find("ScoreDisplay/score_counter4");
        ScoreText5 = GameObject.Find("ScoreDisplay/score_counter5");
        ScoreText6 = GameObject.Find("ScoreDisplay/score_counter6");
    }

    public void hideScoreDisplay()
    {
        // Hides the six digit objects by setting their "active" property through the runtime
        // helper.
        RuntimeServices.SetProperty(ScoreText1, "active", false);
        RuntimeServices.SetProperty(ScoreText2, "active", false);
        RuntimeServices.SetProperty(ScoreText3, "active", false);
        RuntimeServices.SetProperty(ScoreText4, "active", false);
        RuntimeServices.SetProperty(ScoreText5, "active", false);
        RuntimeServices.SetProperty(ScoreText6, "active", false);
    }

    public void showScoreDisplay()
    {
        RuntimeServices.SetProperty(ScoreText1, "active", true);
        RuntimeServices.SetProperty(ScoreText2, "active", true);
        RuntimeServices.SetProperty(ScoreText3, "active", true);
        RuntimeServices.SetProperty(ScoreText4, "active", true);
        RuntimeServices.SetProperty(ScoreText5, "active", true);
        RuntimeServices.SetProperty(ScoreText6, "active", true);
    }

    ///////////////////////////////////////////////////
    //
    // Section: New Highscore System 2.0
    //
    ///////////////////////////////////////////////////

    public bool ReturnDemoState()
    {
        return DEMO;
    }

    /// <summary>
    /// Uses the same 1 to 9 table as GrabUserSelectedLevel. It neither draws a number nor checks
    /// what has been played, so the caller supplies the arena number.
    /// </summary>
    public void PickMeAnUnplayedRandomLevel(int num)
    {
        if (num == 1)
        {
            whichLevel = "AlpineLevel";
        }
        else if (num == 2)
        {
            whichLevel = "SnowLevel";
        }
        else if (num == 3)
        {
            whichLevel = "CanyonLevel";
        }
        else if (num == 4)
        {
            whichLevel = "MonolithLevel";
        }
        else if (num == 5)
        {
            whichLevel = "FaultlineLevel";
        }
        else if (num == 6)
        {
            whichLevel = "IslandsLevel";
        }
        else if (num == 7)
        {
            whichLevel = "LavaLevel";
        }
        else if (num == 8)
        {
            whichLevel = "MoonLevel";
        }
        else if (num == 9)
        {
            whichLevel = "RingLevel";
        }
    }

    public void DoneWithNuke()
    {
        // Clears the flag read elsewhere to tell whether the nuke is active.
        nukeEnabled = false;
    }

    /// <summary>
    /// Caches the bonus HUD objects by path. A missing object leaves its field null.
    /// </summary>
    public void GrabBonusIconsGOs()
    {
        bonusHealth = GameObject.Find("BonusDisplay/Health");
        bonusNuke = GameObject.Find("BonusDisplay/MegaBlast");
        bonusRadar = GameObject.Find("BonusDisplay/Radar");
        bonusShield = GameObject.Find("BonusDisplay/Shields");
        bonusStoreRotate = GameObject.Find("BonusDisplay/StoreRotation");
        bonusMegaHealth = GameObject.Find("BonusDisplay/MegaHealth");
        bonusMissile = GameObject.Find("BonusDisplay/Missile");
    }

    // based on frame_num and which bonus, do thing
    public void SetMegaBlastIcon(int frame_num)
    {
        // The lookup runs only once, shared by every icon setter.
        if (!grabbedBonusIconsGOs)
        {
            GrabBonusIconsGOs();
            grabbedBonusIconsGOs = true;
        }

        var tempGUITexture = RuntimeServices.GetProperty(bonusNuke, "guiTexture");
        var tempTexture = RuntimeServices.GetProperty(tempGUITexture, "texture");
        // The frame is set on the texture fetched from the guiTexture. PropagateValueTypeChanges
        // then writes the texture back into the guiTexture and the guiTexture back into the
        // object, so the change reaches its owner even if a getter returned a copy.
        RuntimeServices.SetProperty(tempTexture, "frame", frame_num);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]
        {
            new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(tempGUITexture, "texture", tempTexture),
            new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(bonusNuke, "guiTexture", tempGUITexture)
        });
    }

    public void SetMissileIcon(int frame_num)
    {
        if (!grabbedBonusIconsGOs)
        {
            GrabBonusIconsGOs();
            grabbedBonusIconsGOs = true;
        }

        var tempGUITexture = RuntimeServices.GetProperty(bonusMissile, "guiTexture");
        var tempTexture = RuntimeServices.GetProperty(tempGUITexture, "texture");
        RuntimeServices.SetProperty(tempTexture, "frame", frame_num);
        UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]
        {
            new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(tempGUITexture, "texture", tempTexture),
            new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(bonusMissile, "guiTexture", tempGUITexture)
        });
    }

    /// <summary>
    /// Turns a bonus icon on or off. "on" selects frame 1, and any other state selects frame 0.
    /// Only health, radar, shield, storerot and megahealth are handled, and any other name does
    /// nothing; the nuke and missile icons have their own setters.
    /// </summary>
    public void SetBonusIcon(string bunker, string state)
    {
        if (!grabbedBonusIconsGOs)
        {
            GrabBonusIconsGOs();
            grabbedBonusIconsGOs = true;
        }

        if (state == "on")
        {
            if (bunker == "health")
            {
                var tempGUITexture = RuntimeServices.GetProperty(bonusHealth, "guiTexture");
                var tempTexture = RuntimeServices.GetProperty(tempGUITexture, "texture");
                RuntimeServices.SetProperty(tempTexture, "frame", 1);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]
                {
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(tempGUITexture, "texture", tempTexture),
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(bonusHealth, "guiTexture",
                        tempGUITexture)
                });
            }
            else if (bunker == "radar")
            {
                var tempGUITexture = RuntimeServices.GetProperty(bonusRadar, "guiTexture");
                var tempTexture = RuntimeServices.GetProperty(tempGUITexture, "texture");
                RuntimeServices.SetProperty(tempTexture, "frame", 1);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]
                {
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(tempGUITexture, "texture", tempTexture),
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(bonusRadar, "guiTexture",
                        tempGUITexture)
                });
            }
            else if (bunker == "shield")
            {
                var tempGUITexture = RuntimeServices.GetProperty(bonusShield, "guiTexture");
                var tempTexture = RuntimeServices.GetProperty(tempGUITexture, "texture");
                RuntimeServices.SetProperty(tempTexture, "frame", 1);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]
                {
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(tempGUITexture, "texture", tempTexture),
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(bonusShield, "guiTexture",
                        tempGUITexture)
                });
            }
            else if (bunker == "storerot")
            {
                var tempGUITexture = RuntimeServices.GetProperty(bonusStoreRotate, "guiTexture");
                var tempTexture = RuntimeServices.GetProperty(tempGUITexture, "texture");
                RuntimeServices.SetProperty(tempTexture, "frame", 1);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]
                {
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(tempGUITexture, "texture", tempTexture),
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(bonusStoreRotate, "guiTexture",
                        tempGUITexture)
                });
            }
            else if (bunker == "megahealth")
            {
                var tempGUITexture = RuntimeServices.GetProperty(bonusMegaHealth, "guiTexture");
                var tempTexture = RuntimeServices.GetProperty(tempGUITexture, "texture");
                RuntimeServices.SetProperty(tempTexture, "frame", 1);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]
                {
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(tempGUITexture, "texture", tempTexture),
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(bonusMegaHealth, "guiTexture",
                        tempGUITexture)
                });
            }
        }
        else
        {
            if (bunker == "health")
            {
                var tempGUITexture = RuntimeServices.GetProperty(bonusHealth, "guiTexture");
                var tempTexture = RuntimeServices.GetProperty(tempGUITexture, "texture");
                RuntimeServices.SetProperty(tempTexture, "frame", 0);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]
                {
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(tempGUITexture, "texture", tempTexture),
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(bonusHealth, "guiTexture",
                        tempGUITexture)
                });
            }
            else if (bunker == "radar")
            {
                var tempGUITexture = RuntimeServices.GetProperty(bonusRadar, "guiTexture");
                var tempTexture = RuntimeServices.GetProperty(tempGUITexture, "texture");
                RuntimeServices.SetProperty(tempTexture, "frame", 0);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]
                {
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(tempGUITexture, "texture", tempTexture),
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(bonusRadar, "guiTexture",
                        tempGUITexture)
                });
            }
            else if (bunker == "shield")
            {
                var tempGUITexture = RuntimeServices.GetProperty(bonusShield, "guiTexture");
                var tempTexture = RuntimeServices.GetProperty(tempGUITexture, "texture");
                RuntimeServices.SetProperty(tempTexture, "frame", 0);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]
                {
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(tempGUITexture, "texture", tempTexture),
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(bonusShield, "guiTexture",
                        tempGUITexture)
                });
            }
            else if (bunker == "storerot")
            {
                var tempGUITexture = RuntimeServices.GetProperty(bonusStoreRotate, "guiTexture");
                var tempTexture = RuntimeServices.GetProperty(tempGUITexture, "texture");
                RuntimeServices.SetProperty(tempTexture, "frame", 0);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]
                {
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(tempGUITexture, "texture", tempTexture),
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(bonusStoreRotate, "guiTexture",
                        tempGUITexture)
                });
            }
            else if (bunker == "megahealth")
            {
                var tempGUITexture = RuntimeServices.GetProperty(bonusMegaHealth, "guiTexture");
                var tempTexture = RuntimeServices.GetProperty(tempGUITexture, "texture");
                RuntimeServices.SetProperty(tempTexture, "frame", 0);
                UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]
                {
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(tempGUITexture, "texture", tempTexture),
                    new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(bonusMegaHealth, "guiTexture",
                        tempGUITexture)
                });
            }
        }
    }

    /// <summary>
    /// Maps difficulty text to 0 to 4. Unknown text returns 0, the same as practice.
    /// </summary>
    public int ReturnLevelNumber(string str)
    {
        var r = 0;
        if (str == "practice")
        {
            r = 0;
        }
        else if (str == "beginner")
        {
            r = 1;
        }
        else if (str == "advance")
        {
            r = 2;
        }
        else if (str == "expert")
        {
            r = 3;
        }
        else if (str == "uberhell")
        {
            r = 4;
        }

        return r;
    }

    /// <summary>
    /// Maps 0 to 4 to difficulty text. Any other number returns null.
    /// </summary>
    public string ReturnLevelText(int num)
    {
        string r = null;
        if (num == 0)
        {
            r = "practice";
        }
        else if (num == 1)
        {
            r = "beginner";
        }
        else if (num == 2)
        {
            r = "advance";
        }
        else if (num == 3)
        {
            r = "expert";
        }
        else if (num == 4)
        {
            r = "uberhell";
        }

        return r;
    }

    public void PlayGameAudio()
    {
        // Uses the object's legacy audio accessor to start its attached audio source.
        GameAudio.audio.Play();
    }

    public void PlayMenuAudio()
    {
        MenuAudio.audio.Play();
    }

    public void StopMenuAudio()
    {
        MenuAudio.audio.Stop();
    }

    public void StopGameAudio()
    {
        GameAudio.audio.Stop();
    }

    public bool can_sfx()
    {
        // Effects are allowed in sound modes 1 and 3.
        if (go_sound == 1 || go_sound == 3)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool can_music()
    {
        // Music is allowed in sound modes 2 and 3.
        if (go_sound > 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void Main()
    {
        // Assigns the first GameManager found in the scene, only when no instance has been set
        // yet.
        if (instance == null)
        {
            instance = (GameManager) FindObjectOfType(typeof(GameManager));
        }
    }
}

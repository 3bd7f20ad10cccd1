// Computer turrets: their AI, their shells, their damage and death, and the rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

public class CpuTurretTests : GameTest
{
    // A round on expert with the computer turrets set on the player.
    static TurretGameLogic Arena(int enemies, bool huntPlayer)
    {
        // Arena builds every arena, starts an expert round with the given number of computer
        // turrets, and returns the player's logic. Two steps let the arena place its turrets
        // before the player is looked up.
        BuildArenas();
        Round(3, enemies);
        GameManager.selectPlayer = huntPlayer;
        Host.Step();
        Host.Step();
        return GameObject.Find("Player").GetComponent<TurretGameLogic>();
    }

    static Transform Spawn(string name, Vector3 position)
    {
        // Spawn places a single computer turret outside a full round, so a test can set it up and
        // position it alone.
        var turret = prepareGameArena.PlaceTurret(CpuTurret(), name, position);
        return turret;
    }

    [Fact]
    public void ATurretWaitsForTheArenaThenAimsFiresAndCorrectsItsShots()
    {
        Boot();
        Ground();
        Hud();
        Player(Vector3.zero);
        GameManager.sel_diff = 3;
        GameManager.selectPlayer = true;
        var turret = Spawn("cpuTurret1", new Vector3(0, 0, 40));
        var ai = turret.GetComponent<CPUTurretAI>();
        // A hunt time of 1 second would let it fire within the first 2 seconds. No shell appearing
        // shows that the turret still waits for allPlaced.
        ai.SendMessage("StoreHuntTime", 1);
        Host.Run(2);
        Assert.Null(GameObject.Find("cpuShell(Clone)"));
        prepareGameArena.allPlaced = true;
        Host.Run(1.1f);
        // No wind has been set after Boot, so the AI runs its windless control state. The turret
        // at z 40 turns to 180 degrees to face the player at the origin.
        Assert.Equal("HasNoWind", ai.___controlState().Method.Name);
        Assert.Equal(180, turret.eulerAngles.y, 1);
        var shell = GameObject.Find("cpuShell(Clone)");
        Assert.NotNull(shell);
        var first = ai.___muzzleVelocity();
        // 10 to 20 is the hunt band for a target 40 units away, as
        // HuntVelocityBandsFollowTheDistance also checks.
        Assert.InRange(first, 10, 20);
        Host.Run(1);
        Assert.False(shell);
        Assert.Equal(1, ai.___hitCount());
        // The impact lands between 1 and 39 units from the turret, short of the player 40 away, so
        // the next shot must be faster.
        Assert.InRange(Vector3.Distance(turret.position, ai.___hitPnt()), 1, 39);
        // The next shot is when the muzzle velocity changes, so up to 150 steps wait for that
        // change.
        for (var i = 0; i < 150 && ai.___muzzleVelocity() == first; i++) Host.Step();
        Assert.True(ai.___muzzleVelocity() > first);
        Assert.NotNull(GameObject.Find("cpuShell(Clone)"));
    }

    [Fact]
    public void ACpuShellDamagesWhatItHitsOrBlastsNearTheImpact()
    {
        var player = Arena(1, true);
        // Cpu(1) is moved to (90, 0, 90), well away from the impacts near the origin and at z 20.
        Cpu(1).transform.position = new Vector3(90, 0, 90);
        var ai = Cpu(1).GetComponent<CPUTurretAI>();
        var other = Spawn("cpuTurret2", new Vector3(0, 0, 20));
        GameManager.gameWind = 6;
        GameState.xWind = 0.5f;
        GameState.zWind = 0;
        Rigidbody Shell(Vector3 from, Vector3 velocity)
        {
            var shell = (Rigidbody)Object.Instantiate(ai.projectile, from, Quaternion.identity);
            shell.velocity = velocity;
            // Naming cpuTurret1 as the parent credits the hits to this AI, whose hitCount reaches
            // 4 after the four damage shots.
            shell.SendMessage("StoreParentName", "cpuTurret1");
            return shell;
        }
        var drifting = Shell(new Vector3(50, 30, 50), Vector3.zero);
        Host.Step();
        // With gameWind 6 and xWind 0.5, one step pushes a still shell to an x speed of 0.25 while
        // it falls.
        Assert.Equal(0.25f, drifting.velocity.x, 3);
        Assert.True(drifting.velocity.y < 0);
        Object.Destroy(drifting.gameObject);
        // Wind is turned off so the damage shots fly straight.
        GameManager.gameWind = 0;

        // On expert the player takes half a direct hit and the whole of a blast.
        Shell(new Vector3(0, 1.5f, 5), new Vector3(0, 0, -20));
        Host.Run(0.3f);
        // 83 is 100 less half of a 34-point direct hit. 73 then takes a full 10-point blast. The
        // rival turret at z 20 loses the whole 34 and 10 (66, then 56).
        Assert.Equal(83, player.howMuchArmour);
        // Fired straight down 2 units to the side, the shell lands beside its target rather than
        // on it, so it counts as a blast.
        Shell(new Vector3(2, 1, 1.5f), new Vector3(0, -20, 0));
        Host.Run(0.3f);
        Assert.Equal(73, player.howMuchArmour);
        Shell(new Vector3(0, 1.5f, 15), new Vector3(0, 0, 20));
        Host.Run(0.3f);
        Assert.Equal(66, other.GetComponent<CPUTowerGameLogic>().howMuchArmour);
        Shell(new Vector3(2, 1, 21.5f), new Vector3(0, -20, 0));
        Host.Run(0.3f);
        Assert.Equal(56, other.GetComponent<CPUTowerGameLogic>().howMuchArmour);
        Assert.Equal(4, ai.___hitCount());
    }

    [Fact]
    public void AVanishedTargetMakesTheTurretFindAnother()
    {
        // Turrets here hunt each other rather than only the player.
        Arena(2, false);
        var ai = Cpu(1).GetComponent<CPUTurretAI>();
        Cpu(1).transform.position = new Vector3(0, 0, 40);
        Cpu(2).transform.position = new Vector3(0, 0, -40);
        // FindUsATurret stores the position of either the player or Cpu(2), so the test destroys
        // whichever one was chosen.
        ai.FindUsATurret();
        var player = GameObject.Find("Player");
        var gone = ai.___turretToKill() == player.transform.position ? player : Cpu(2).gameObject;
        Object.Destroy(gone);
        Host.Step();
        // KillATurret clears timeToKill at once and sets it again about a second later, after
        // choosing a target other than the vanished one.
        ai.StartCoroutine(ai.KillATurret(false));
        Assert.False(ai.___timeToKill());
        Host.Run(1.1f);
        Assert.True(ai.___timeToKill());
        Assert.NotEqual(gone.transform.position, ai.___turretToKill());
    }

    [Fact]
    public void TurretDamageSwapsSkinsAndDeathScoresSmokesAndLeaves()
    {
        Arena(2, true);
        var turret = Cpu(1);
        // Both AIs are removed so that no shell changes the armour counts.
        Object.Destroy(turret.GetComponent<CPUTurretAI>());
        Object.Destroy(Cpu(2).GetComponent<CPUTurretAI>());
        Host.Step();
        // The first array entry picks the kind of hit: 0 counts a direct hit and 1 a radius blast,
        // as the counters checked below show.
        turret.ApplyDamageFromPlayer(new Array(0, 34));
        Assert.Equal("directHit", GameManager.playWhichTurretSound);
        Host.Step();
        // The damage texture changes a frame after the hit. Losing 34 puts the turret on
        // NormalTex30.
        Assert.Same(turret.NormalTex30, turret.renderer.material.mainTexture);
        turret.ApplyDamageFromPlayer(new Array(1, 10));
        Assert.Equal((56, 1, 1), (turret.howMuchArmour, GameManager.directHits, GameManager.radiusblastHits));
        // fromMissile makes the same 10-point blast cost 50 (56 to 6), and the hit resets the
        // flag.
        GameManager.fromMissile = true;
        turret.ApplyDamageFromPlayer(new Array(1, 10));
        Assert.Equal(6, turret.howMuchArmour);
        Assert.False(GameManager.fromMissile);
        Host.Step();
        Assert.Same(turret.NormalTex70, turret.renderer.material.mainTexture);
        // Armour that reaches exactly zero leaves the turret in cpuTurretTable; only damage past
        // zero removes it.
        turret.ApplyDamage(6);
        Assert.Equal(0, turret.howMuchArmour);
        Assert.Equal(2, GameManager.cpuTurretTable.Count);

        turret.ApplyDamage(1);
        Assert.Equal(new[] { "cpuTurret2" }, GameManager.cpuTurretTable.Keys.Cast<string>());
        // ApplyDamage, unlike ApplyDamageFromPlayer, gives the player no score for the kill.
        Assert.Equal(0, GameManager.playerScore);
        Host.Step();
        Assert.False(turret);
        Assert.NotNull(GameObject.Find("smoke(Clone)"));

        var last = Cpu(2);
        // With nukeEnabled the 10-point blast leaves Cpu(2) at 30. The flag is set again before
        // the killing hit so that its reset there can be checked.
        GameManager.nukeEnabled = true;
        last.ApplyDamageFromPlayer(new Array(1, 10));
        Assert.Equal(30, last.howMuchArmour);
        GameManager.nukeEnabled = true;
        last.ApplyDamageFromPlayer(new Array(0, 34));
        // A second hit in the same frame finds it dead already and repeats nothing.
        last.ApplyDamageFromPlayer(new Array(1, 10));
        Assert.False(GameManager.nukeEnabled);
        // One kill by the player gives playerScore 1, gameScore 1500 and one enemy destroyed. The
        // empty table leads to the win screen about two seconds later.
        Assert.Equal((1, 1500, 1), (GameManager.playerScore, GameManager.gameScore, GameManager.enemiesDestroyed));
        Assert.Empty(GameManager.cpuTurretTable);
        Host.Run(2.1f);
        Assert.Equal("GameYouWon", Host.LoadedLevel);
    }

    [Fact]
    public void OnUberhellADeadTurretCallsOneDropshipPerName()
    {
        // Difficulty 4 is uberhell, played here with three turrets.
        BuildArenas();
        Round(4, 3);
        Host.Step();
        Host.Step();
        var dropship = Host.Prefab("dropship");
        foreach (var i in new[] { 1, 2, 3 }) Cpu(i).dropshipPrefab = dropship.transform;
        // Only one dropship is allowed in this round.
        GameManager.dropshipMax = 1;
        Cpu(1).ApplyDamageFromPlayer(new Array(0, 200));
        // A second hit on the already dead turret must not call a second dropship.
        Cpu(1).ApplyDamageFromPlayer(new Array(0, 200));
        Cpu(2).ApplyDamage(200);
        Host.Step();
        // One dropship clone exists, starting about 150 units up. Its turret's name is queued in
        // replaceTurret. The hit on Cpu(2) adds nothing because the single allowance is spent,
        // which leaves dropshipMax at 0.
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "dropship(Clone)");
        Assert.InRange(GameObject.Find("dropship(Clone)").transform.position.y, 149, 150.1f);
        Assert.Equal(new[] { "cpuTurret1" }, GameManager.replaceTurret.Cast<string>());
        Assert.Equal(0, GameManager.dropshipMax);
    }

    [Fact]
    public void ArmourLabelShowsWhileTheMissileCameraClosesIn()
    {
        Arena(1, true);
        // The AI is removed so the turret fires nothing during the missile flight.
        Object.Destroy(Cpu(1).GetComponent<CPUTurretAI>());
        var label = Text("armourLabel");
        var show = label.AddComponent<world2screen>();
        show.target = Cpu(1).transform;
        show.GLscript = Cpu(1);
        Cpu(1).transform.position = new Vector3(0, 0, 30);
        GameManager.missileAvailable = 1;
        // Releasing LaunchMissile with one missile available starts the missile camera. That
        // brings the label up with the turret's name and armour.
        Host.Release("LaunchMissile");
        Host.Step();
        Host.Step();
        Assert.True(label.guiText.enabled);
        Assert.Equal("cpu\nArmor: 100%", label.guiText.text);
        // It stays while the camera closes in, and goes with the missile's camera.
        Host.Run(0.5f);
        Assert.True(label.guiText.enabled);
        // By 1.5 seconds the missile camera is gone, and the label hides with it.
        Host.Run(1);
        Assert.False(GameObject.Find("missileCam(Clone)"));
        Assert.False(label.guiText.enabled);
        // A camera standing still keeps it; one that backs off hides it until it comes nearer.
        var watcher = new GameObject("watcher").AddComponent<Camera>();
        watcher.transform.position = new Vector3(0, 3, 15);
        // watcher becomes the camera the label measures from, 15 units from the turret at z 30.
        world2screen.cam = watcher;
        Host.Run(0.1f);
        Assert.True(label.guiText.enabled);
        // At z 10 the watcher is 20 units away, farther than the frame before, so the label hides.
        // At z 12, 18 units away, it has come nearer, and the label shows again.
        watcher.transform.position = new Vector3(0, 3, 10);
        Host.Step();
        Assert.False(label.guiText.enabled);
        watcher.transform.position = new Vector3(0, 3, 12);
        Host.Step();
        Assert.True(label.guiText.enabled);
    }

    [Theory]
    [InlineData(1, 6f)]
    [InlineData(2, 4f)]
    [InlineData(3, 2f)]
    [InlineData(4, 1f)]
    public void ShotDelayIsScaledByDifficulty(int difficulty, float delay)
    {
        Boot();
        Player(Vector3.zero);
        GameManager.sel_diff = difficulty;
        GameManager.selectPlayer = true;
        prepareGameArena.allPlaced = true;
        var ai = Spawn("cpuTurret1", new Vector3(0, 0, 40)).GetComponent<CPUTurretAI>();
        // A short hunt time lets the turret act within the 0.3 seconds that run before shotDelay
        // is read.
        ai.SendMessage("StoreHuntTime", 0.1f);
        Host.Run(0.3f);
        Assert.Equal(delay, ai.shotDelay);
    }

    [Fact]
    public void HuntVelocityBandsFollowTheDistance()
    {
        Boot();
        GameManager.sel_diff = 3;
        var ai = Spawn("cpuTurret1", Vector3.zero).GetComponent<CPUTurretAI>();
        foreach (var (distance, low, high) in new[] { (80f, 20f, 30f), (60f, 15f, 25f), (40f, 10f, 20f), (20f, 5f, 15f) })
        {
            // Each target sits straight ahead at the given distance. Farther targets get a higher
            // band, from 5–15 at 20 units to 20–30 at 80.
            ai.___turretToKill(new Vector3(0, 0, distance));
            ai.FireProjectile("hunt");
            Assert.InRange(ai.___muzzleVelocity(), low, high);
        }
        // On practice (difficulty 0) a hunt shot leaves the stored muzzle velocity of 1 untouched.
        GameManager.sel_diff = 0;
        ai.___muzzleVelocity(1f);
        ai.FireProjectile("hunt");
        Assert.Equal(1f, ai.___muzzleVelocity());
    }

    [Fact]
    public void MissesCorrectTheSpeedAndInWindTheHeading()
    {
        Boot();
        GameManager.sel_diff = 3;
        var ai = Spawn("cpuTurret1", Vector3.zero).GetComponent<CPUTurretAI>();
        // The player at z 30 is the target, so an impact at 30 counts as on target.
        Player(new Vector3(0, 0, 30));
        ai.FindThePlayerAndKillTheBastard();
        float Correct(float speed, float impact, bool wind = false)
        {
            ai.___muzzleVelocity(speed);
            ai.___hitPnt(new Vector3(wind ? 10 : 0, 0, impact));
            // KillATurret is started and read at once, so its correction happens before its first
            // yield.
            ai.StartCoroutine(ai.KillATurret(wind));
            return ai.___muzzleVelocity();
        }
        // An overshoot to 40 lowers a speed of 40 to 35. An undershoot to 20 raises it to about
        // 46.67. A hit at 30 keeps 40. A shot of 64 landing at 10 drops to 32.5, with the barrel
        // pitched to 315 degrees.
        Assert.Equal(35f, Correct(40, 40), 3);
        Assert.Equal(46.667f, Correct(40, 20), 2);
        Assert.Equal(40f, Correct(40, 30), 3);
        Assert.Equal(32.5f, Correct(64, 10), 3);
        Assert.Equal(315f, ai.transform.Find("turret/barrel").eulerAngles.x, 1);
        // With two hits counted and an impact 10 units to the side, the windy correction turns the
        // turret and stores an angle of about 7.02.
        ai.___hitCount(2);
        var heading = ai.___turretChild().eulerAngles.y;
        Correct(40, 40, true);
        Assert.NotEqual(heading, ai.___turretChild().eulerAngles.y);
        Assert.Equal(7.02f, ai.___lastAngleUsed(), 2);
    }
}

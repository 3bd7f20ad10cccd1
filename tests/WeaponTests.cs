// The player's weapons, shell hits and the damage the player takes.
using System.Linq;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

public class WeaponTests : GameTest
{
    /// <summary>
    /// Set by Arena to the TurretGameLogic on the arena's Player object.
    /// </summary>
    TurretGameLogic player;

    /// <summary>
    /// Starts a round at the given difficulty with one enemy, then runs 0.5 s so the arena is built
    /// before the player is looked up.
    /// </summary>
    void Arena(int difficulty)
    {
        BuildArenas();
        Round(difficulty, 1);
        Host.Run(0.5f);
        player = GameObject.Find("Player").GetComponent<TurretGameLogic>();
        // The computer turret stays out of the way of these shots.
        Cpu(1).transform.position = new Vector3(90, 0, -90);
    }

    /// <summary>
    /// A bare collider at height 1.5, z units ahead (6 by default), with the given radius. Its name
    /// picks the kind of target, as the hit test's bunker names show.
    /// </summary>
    static GameObject Target(string name, float z = 6, float radius = 1)
    {
        var target = new GameObject(name);
        target.transform.position = new Vector3(0, 1.5f, z);
        target.AddComponent<Collider>().radius = radius;
        return target;
    }

    // A computer turret to shoot at, with no AI of its own.
    static GameObject Dummy(float z)
    {
        // Clones the computer turret at height 1.5 and z ahead, renames it cpuTurret9, and removes
        // its AI so it never fires back.
        var turret = ((Transform)Object.Instantiate(CpuTurret(), new Vector3(0, 1.5f, z), Quaternion.identity)).gameObject;
        turret.name = "cpuTurret9";
        Object.Destroy(turret.GetComponent<CPUTurretAI>());
        return turret;
    }

    // Fires one shell straight ahead and lets it land.
    static void Shoot()
    {
        // One Fire release, then 0.3 s, which is long enough for a shell to reach targets placed
        // close ahead.
        Host.Release("Fire");
        Host.Run(0.3f);
    }

    [Fact]
    public void FireSendsAShellWithTheCoolCameraAndOtherButtonsArmAndLaunch()
    {
        Arena(1);
        var cpu = Cpu(1);
        Object.Destroy(cpu.GetComponent<CPUTurretAI>());
        var velocity = GameObject.Find("GUI/velocity").GetComponent<VelocityTextureSet>().texture;
        // Muzzle velocity starts at 61, and the velocity gauge shows frame 61.
        Assert.Equal((61, 61f), (velocity.frame, FireProjectile.muzzleVelocity));
        Host.Hold("FastModifier");
        Host.Axis("Velocity", 1);
        Host.Step();
        // With the fast modifier held, pushing the axis up one frame leaves the velocity at 61.
        Assert.Equal(61, FireProjectile.muzzleVelocity);
        Host.Hold("FastModifier", false);
        Host.Hold("SlowModifier");
        Host.Axis("Velocity", -1);
        Host.Run(1.01f);
        Host.Axis("Velocity", 0);
        // Holding the slow modifier for 1.01 s lowers it from 61 to about 55.9. The gauge shows
        // frame 55, the whole part of 55.9.
        Assert.Equal(55.9f, FireProjectile.muzzleVelocity, 1);
        Assert.Equal(55, velocity.frame);
        Host.Release("Fire");
        Host.Step();
        var shell = GameObject.FindWithTag("Projectile");
        // The shell leaves straight ahead along z at the muzzle velocity.
        Assert.Equal(55.9f, shell.rigidbody.velocity.z, 1);
        Assert.Equal(1, GameManager.shotsFired);
        Assert.True(GameManager.playerProjectileInFlight);
        Assert.Equal(1, GameObject.Find("Player/turret/barrel").audio.playCount);
        // A second Fire while the first shell is still in flight fires nothing, so shotsFired
        // stays 1.
        Host.Release("Fire");
        Host.Run(0.1f);
        Assert.Equal(1, GameManager.shotsFired);
        Assert.Contains("Armor: 100%", GameObject.Find("coolHUD").guiText.text);
        Assert.True(GameManager.coolCamGO);
        Host.Run(1);
        // A destroyed Unity object converts to false, so this checks that the shell is gone.
        Assert.False(shell);
        Assert.False(GameManager.playerProjectileInFlight);
        Host.Run(3);
        Assert.False(GameManager.coolCamGO);

        // With two mega blasts available, two presses leave one and the blast armed.
        GameManager.nukeAvailable = 2;
        Host.Release("MegaBlast");
        Host.Step();
        Host.Release("MegaBlast");
        Host.Run(0.6f);
        Assert.True(GameManager.nukeEnabled);
        Assert.Equal(1, GameManager.nukeAvailable);
        Assert.Equal("nukeEnabled", GameManager.playWhichTurretSound);

        // The computer turret on the ground 91 m ahead, as far off as the round placed it.
        cpu.transform.position = new Vector3(0, -0.41f, 91);
        GameManager.missileAvailable = 2;
        Host.Release("LaunchMissile");
        Host.Step();
        Assert.Equal(1, GameManager.missileAvailable);
        // Launching a missile uses one missile and disarms the mega blast.
        Assert.False(GameManager.nukeEnabled);
        var missile = GameObject.Find("missile(Clone)");
        var follow = GameObject.Find("missileCam(Clone)").GetComponent<MrMissileFollow>();
        Assert.Same(missile.transform, follow.target);
        Host.Run(1);
        // One second after launch, the follow camera trails the missile by about 2.83, and the
        // missile is 25 to 40 along z.
        Assert.Equal(2.83f, Vector3.Distance(follow.transform.position, missile.transform.position), 1);
        Assert.InRange(missile.transform.position.z, 25, 40);
        Host.Run(2.5f);
        Assert.False(missile);
        // The missile has hit the turret 91 ahead, leaving it 20 armour.
        Assert.Equal(20, cpu.howMuchArmour);
        Assert.False(GameManager.playerProjectileInFlight);
        Assert.False(GameManager.fromMissile);
        // The follow camera is destroyed one step after the missile.
        Host.Step();
        Assert.False(follow);
    }

    [Fact]
    public void ShellHitsScoreEachKindOfTarget()
    {
        Arena(1);
        var turret = Dummy(7);
        var time = System.Convert.ToSingle(GameManager.timeLeft);
        Shoot();
        // A direct hit on the dummy 7 ahead leaves it 66 armour, scores 250 and adds 9 to 10 s to
        // the clock.
        Assert.Equal(66, turret.GetComponent<CPUTowerGameLogic>().howMuchArmour);
        Assert.Equal(1, GameManager.directHits);
        Assert.Equal(250, GameManager.gameScore);
        Assert.InRange(System.Convert.ToSingle(GameManager.timeLeft), time + 9, time + 10);
        Object.Destroy(turret);
        // The step lets the destroyed dummy go before the next target is placed.
        Host.Step();

        // Places a named target, shoots it, checks the bonus it grants and the announcer line
        // chosen, then removes the target. The step that follows keeps it from blocking the next
        // shot.
        void Hit(string name, System.Func<bool> bonus, string sound)
        {
            var target = Target(name);
            Shoot();
            Assert.True(bonus(), name);
            Assert.Equal(sound, GameManager.playWhichTurretSound);
            Object.Destroy(target);
            Host.Step();
        }
        // Armour starts at 40 so the health bunker's restore to 100 shows.
        player.howMuchArmour = 40;
        Hit("healthBunker", () => player.howMuchArmour == 100 && GameManager.bunkerHDestroyed == 1, "armourRestored");
        Hit("nukeBunker", () => GameManager.nukeAvailable == 1 && GameObject.Find("BonusDisplay/MegaBlast").guiTexture.texture.frame == 1, "nukeAquired");
        Hit("missileBunker", () => GameManager.missileAvailable == 5 && GameManager.bunkerMiDestroyed == 1 && GameObject.Find("BonusDisplay/Missile").guiTexture.texture.frame == 5, "missilesAquired");
        Hit("megaHealthBunker", () => GameManager.megahealthAvailable, "megahealthEnabled");
        Hit("bonusBunker", () => GameManager.bunkerCDestroyed == 1, "wellDone");
        Hit("shieldBunker", () => GameManager.shieldAvailable && GameManager.bunkerSDestroyed == 1, "shieldAquired");
        Hit("Bomber", () => GameManager.bombersDestroyed == 1 && GameManager.scoreBombers == 1000, "wellDone");
        Hit("dropship", () => GameManager.dropshipsDestroyed == 1 && GameManager.scoreDropships == 2000, "wellDone");
        // Expected total: 250 + 800 + 3000 + 100 = 4150.
        Assert.Equal(250 + 200 * 4 + 3000 + 100, GameManager.gameScore);
        // Eight hits here produce six plays on the player's audio source.
        Assert.Equal(6, player.audio.playCount);
    }

    [Fact]
    public void AMissNearATurretDealsBlastDamageAndNearThePlayerHurtsThePlayer()
    {
        Arena(1);
        var turret = Dummy(8.5f);
        // A small rock at z = 6 stops the shell 2.5 short of the turret at 8.5.
        var rock = Target("rock", 6, 0.5f);
        Host.Run(5);
        var time = System.Convert.ToSingle(GameManager.timeLeft);
        Shoot();
        // The near miss deals blast damage only: 100 → 90 armour, 50 points, and 4.6 to 4.8 s
        // added to the clock.
        Assert.Equal(90, turret.GetComponent<CPUTowerGameLogic>().howMuchArmour);
        Assert.Equal(1, GameManager.radiusblastHits);
        Assert.Equal(50, GameManager.gameScore);
        Assert.InRange(System.Convert.ToSingle(GameManager.timeLeft), time + 4.6f, time + 4.8f);
        Object.Destroy(rock);
        Object.Destroy(turret);
        // A rock at z = 3.5 makes the blast land close to the player.
        Target("rock", 3.5f, 0.5f);
        Shoot();
        Assert.Equal(90, player.howMuchArmour);
        // The blast costs the player 10 armour and takes the score from 50 back to 0.
        Assert.Equal(0, GameManager.gameScore);
        Assert.Equal("radiusHit", GameManager.playWhichTurretSound);
    }

    [Fact]
    public void PlayerDamageFollowsTheDifficultyAndUpdatesHealthSmudgeSkinAndCamera()
    {
        Arena(1);
        var smudge = GameObject.Find("GUI/barrelSmudgeGUI").GetComponent<SetSmudge>();
        smudge.cameraSmudge2 = new Texture2D();
        var health = GameObject.Find("GUI/playerHealth").GetComponent<HealthTextureSet>().texture;
        var pano = GameObject.Find("Player/PanoCamera").transform;
        GameManager.gameScore = 1000;
        player.SendMessage("ApplyDamageToPlayer", new Array(1, 10));
        player.SendMessage("ApplyDamageToPlayer", new Array(0, 34));
        // At difficulty 1, these two hits take armour from 100 to 84 and the score from 1000 to
        // 850. The health gauge then shows frame 17.
        Assert.Equal(84, player.howMuchArmour);
        Assert.Equal(850, GameManager.gameScore);
        Assert.Equal(17, health.frame);
        Host.Step();
        // One step after damage, the smudge overlay switches to the second smudge texture and the
        // pano camera is shaken off its rest position. It is back 0.4 s later.
        Assert.Same(smudge.cameraSmudge2, smudge.guiTexture.texture);
        Assert.NotEqual(new Vector3(0, 3, -6), pano.localPosition);
        Host.Run(0.4f);
        Assert.Equal(new Vector3(0, 3, -6), pano.localPosition);

        player.SendMessage("ApplyDamageToPlayer", new Array(0, 70));
        Host.Step();
        // After the 70 hit, the skin shows NormalTex30; after the 93 hit, at 30 armour, it shows
        // NormalTex70.
        Assert.Same(player.NormalTex30, player.renderer.material.mainTexture);
        player.SendMessage("ApplyDamageToPlayer", new Array(0, 93));
        Assert.Equal(30, player.howMuchArmour);
        Assert.Equal("armorWarning", GameManager.playWhichTurretSound);
        Host.Step();
        Assert.Same(player.NormalTex70, player.renderer.material.mainTexture);
        GameManager.sel_diff = 2;
        player.SendMessage("ApplyDamageToPlayer", new Array(0, 34));
        // At difficulty 2, the same 34 hit takes armour from 30 to 13.
        Assert.Equal(13, player.howMuchArmour);

        GameManager.megahealthAvailable = true;
        Host.Run(3.1f);
        // Mega health restores 6 armour over 3.1 s, from 13 to 19.
        Assert.Equal(19, player.howMuchArmour);
        Assert.False(GameManager.playerDead);
        player.SendMessage("ApplyDamageToPlayer", new Array(0, 100));
        // On death, the noise camera and help text are switched on, and the player object is gone
        // one step later.
        Assert.True(GameManager.playerDead);
        Assert.True(GameObject.Find("GUI/noiseCamera").camera.enabled);
        Assert.True(GameObject.Find("GUI/onlineHelp").guiText.enabled);
        Host.Step();
        Assert.False(player);
    }

    [Fact]
    public void ShieldsRiseAndFadeAndInfoTogglesTheHud()
    {
        Arena(1);
        Host.Release("EnableShields");
        Host.Step();
        // Without a shield available, the button raises no shield.
        Assert.Null(GameObject.Find("shield(Clone)"));
        GameManager.shieldAvailable = true;
        Host.Release("EnableShields");
        Host.Step();
        Assert.True(GameManager.shieldState);
        Assert.Equal("shieldEnabled", GameManager.playWhichTurretSound);
        Host.Run(6.2f);
        // A raised shield is still there after 6.2 s and gone by 6.9 s, and the shield state is
        // then cleared.
        Assert.NotNull(GameObject.Find("shield(Clone)"));
        Host.Run(0.7f);
        Assert.Null(GameObject.Find("shield(Clone)"));
        Assert.False(GameManager.shieldState);

        Host.Release("Info");
        Host.Step();
        Assert.Equal(0, GameManager.go_hud);
        // Info hides the HUD, and the choice is stored in PlayerPrefs (1 when unset).
        Assert.Equal(0, PlayerPrefs.GetInt("go_hud", 1));
    }

    [Fact]
    public void LeftCommandSwapsTheTwoCameraViews()
    {
        // Builds only the camera hierarchy that ToggleCameraViews needs, with no arena.
        var views = new GameObject("Player");
        var pano = Host.Child(views, "PanoCamera").AddComponent<Camera>();
        var barrel = Host.Child(Host.Child(Host.Child(views, "turret"), "barrel"), "barrelCamera").AddComponent<Camera>();
        views.AddComponent<ToggleCameraViews>();
        // A step runs before the first key release.
        Host.Step();
        Host.KeyUp("left cmd");
        Host.Step();
        Assert.Equal((0f, 0.305f, 1f, 0.9f), (pano.rect.x, pano.rect.y, pano.rect.width, pano.rect.height));
        Assert.Equal((-0.2f, 0.393f), (barrel.rect.x, barrel.rect.height));
        // A second release swaps the two viewports back.
        Host.KeyUp("left cmd");
        Host.Step();
        Assert.Equal((-0.2f, 0.393f), (pano.rect.x, pano.rect.height));
        Assert.Equal((0f, 0.9f), (barrel.rect.x, barrel.rect.height));
    }

    [Fact]
    public void AHitPlaysTheAnnouncersLineOnceUnlessSoundEffectsAreOff()
    {
        Arena(1);
        var voice = player.gameObject.AddComponent<PlayTurretSound>();
        voice.directHit = new AudioClip { name = "directHit" };
        Dummy(7);
        Shoot();
        // The announcer plays the direct-hit clip once and then clears the requested line.
        Assert.Same(voice.directHit, player.audio.clip);
        Assert.Equal(1, player.audio.playCount);
        Assert.Equal("", GameManager.playWhichTurretSound);
        // With go_sound at 2, the second hit still counts and still clears the request, but
        // nothing plays.
        GameManager.go_sound = 2;
        Shoot();
        Assert.Equal(1, player.audio.playCount);
        Assert.Equal(2, GameManager.directHits);
        Assert.Equal("", GameManager.playWhichTurretSound);
    }
}

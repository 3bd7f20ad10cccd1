// Builds what the game's scenes hold, for the tests: there are no scene files.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a new engine and the game's statics as they are at start.
public abstract class GameTest
{
    /// <summary>
    /// Snapshot of every static field in the game's assembly that is not const, not readonly and
    /// not of a delegate type, paired with its value. Because the array is static and filled
    /// through ??=, it is taken only once, when the first test is constructed, and later tests
    /// restore those first values rather than whatever an earlier test left behind.
    /// </summary>
    static (FieldInfo field, object value)[] statics;

    /// <summary>
    /// xUnit builds a new instance for each test, so this constructor resets the host and the
    /// game's statics before every test method runs.
    /// </summary>
    protected GameTest()
    {
        Host.Reset();
        // A fixed seed makes any random choices in the game repeat identically from run to run.
        UnityEngine.Random.seed = 7;
        statics ??= typeof(GameManager).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.FieldType.IsSubclassOf(typeof(Delegate)))
            .Select(f => (f, f.GetValue(null))).ToArray();
        // Hashtable and UnityScript Array values are replaced with new empty instances rather than
        // the snapshot object, which a previous test may have filled. For example, a Hashtable
        // that test A added entries to is seen empty in test B. All other values, references
        // included, are set back to the snapshot value itself.
        foreach (var (field, value) in statics)
            field.SetValue(null, value is Hashtable ? new Hashtable() : value is UnityScript.Lang.Array ? new UnityScript.Lang.Array() : value);
    }

    // The first scene, run until the demo has gone on to Demo_Intro.
    protected static GameManager Boot()
    {
        var game = Program.FirstScene();
        // The GameManager returned is the one the first scene created, even after the run moves on
        // to another scene.
        Host.Run(2.1f);
        return game;
    }

    protected static T Script<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    protected static GameObject WithAudio(GameObject go)
    {
        go.AddComponent<AudioSource>();
        return go;
    }

    /// <summary>
    /// Only the first two parts of the path are used: "a/b/c" gives a child "b" under "a". The
    /// parent is looked up by name and reused when it exists, so repeated "GUI/..." calls share one
    /// GUI object. With no texture given, a new empty Texture2D is used.
    /// </summary>
    protected static GameObject Gui(string path, Texture2D texture = null)
    {
        var parts = path.Split('/');
        var go = parts.Length == 1 ? new GameObject(path) : Host.Child(GameObject.Find(parts[0]) ?? new GameObject(parts[0]), parts[1]);
        go.AddComponent<GUITexture>().texture = texture ?? new Texture2D();
        return go;
    }

    /// <summary>
    /// Resolves the parent the same way as Gui but adds a GUIText instead of a texture.
    /// </summary>
    protected static GameObject Text(string path)
    {
        var parts = path.Split('/');
        var go = parts.Length == 1 ? new GameObject(path) : Host.Child(GameObject.Find(parts[0]) ?? new GameObject(parts[0]), parts[1]);
        go.AddComponent<GUIText>();
        return go;
    }

    /// <summary>
    /// A GUI texture object that also carries a camera, left disabled so it shows nothing until
    /// game code turns it on.
    /// </summary>
    protected static GameObject Cam(string path)
    {
        var go = Gui(path);
        go.AddComponent<Camera>().enabled = false;
        return go;
    }

    // The arena's HUD: timer, score counters, bonus icons, health, smudge, noise cameras, help text.
    protected static void Hud()
    {
        Script<TimerTextureSet>("timer").texture = new Texture2D();
        // Gives six counters, score_counter1 to score_counter6, all under one ScoreDisplay parent.
        for (var i = 1; i <= 6; i++)
        {
            var counter = Gui("ScoreDisplay/score_counter" + i);
            counter.AddComponent<ScoreTextureSet>().texture = new Texture2D();
        }
        foreach (var icon in new[] { "Health", "MegaBlast", "Radar", "Shields", "StoreRotation", "MegaHealth", "Missile" })
            Gui("BonusDisplay/" + icon);
        Gui("GUI/playerHealth").AddComponent<HealthTextureSet>().texture = new Texture2D();
        Gui("GUI/velocity").AddComponent<VelocityTextureSet>().texture = new Texture2D();
        Gui("GUI/barrelSmudgeGUI").AddComponent<SetSmudge>();
        Cam("GUI/noiseCamera");
        Cam("GUI/noiseCamera2");
        // The help text starts hidden; the death test expects it to become visible when the player
        // dies.
        Text("GUI/onlineHelp").guiText.enabled = false;
        Cam("MainPanoCamera");
        // Tagged so it can be found by tag as well as by name.
        Text("coolHUD").tag = "coolCamHUD";
    }

    protected static GameObject Ground()
    {
        // A collider of radius 10000 centred at y = -10000 has its top at -10000 + 10000 = 0, so
        // the arena floor sits at height zero.
        var ground = new GameObject("Terrain");
        ground.transform.position = new Vector3(0, -10000, 0);
        ground.AddComponent<Collider>().radius = 10000;
        return ground;
    }

    /// <summary>
    /// Gives an object a collider of the given radius and a rigidbody, and returns the same object.
    /// </summary>
    static GameObject Body(GameObject go, float radius)
    {
        go.AddComponent<Collider>().radius = radius;
        go.AddComponent<Rigidbody>();
        return go;
    }

    protected static Transform Effect(string name) => Host.Prefab(name).transform;

    // The player's shell, as its prefab holds it.
    protected static Rigidbody PlayerShell()
    {
        var shell = Body(Host.Prefab("playerShell"), 0.2f);
        // The Projectile tag is how the weapon tests find the fired shell with FindWithTag.
        shell.tag = "Projectile";
        var explode = shell.AddComponent<Explode>();
        explode.explosionPrefab = Effect("explosion");
        return shell.rigidbody;
    }

    // The player's turret with its cameras, turret, barrel and weapons.
    protected static TurretGameLogic Player(Vector3 position)
    {
        var player = WithAudio(new GameObject("Player"));
        player.transform.position = position;
        player.AddComponent<Collider>().radius = 1.5f;
        player.AddComponent<Renderer>();
        player.AddComponent<TurretSkin>();
        // PanoCamera sits at (0, 3, -6); the damage test expects the camera shake to return it to
        // exactly this position.
        var pano = Host.Child(player, "PanoCamera", new Vector3(0, 3, -6));
        pano.AddComponent<Camera>();
        pano.AddComponent<CameraShake>();
        var turret = Host.Child(player, "turret", new Vector3(0, 1, 0));
        turret.AddComponent<Collider>().radius = 0.5f;
        turret.AddComponent<TurretRotate>();
        var barrel = WithAudio(Host.Child(turret, "barrel", new Vector3(0, 0.5f, 2)));
        var fire = barrel.AddComponent<FireProjectile>();
        fire.projectile = PlayerShell();
        fire.coolcam = CoolCam();
        fire.missile = Missile();
        var missileCam = Host.Prefab("missileCam");
        missileCam.AddComponent<Camera>();
        fire.missileCam = missileCam.AddComponent<MrMissileFollow>().transform;
        // The missile aims at this child, 80 ahead of and 1 below the player.
        fire.missiletarget = Host.Child(player, "missileTarget", new Vector3(0, -1, 80)).transform;
        var logic = player.AddComponent<TurretGameLogic>();
        logic.playerShield = Host.Prefab("shield").AddComponent<shieldAI>().transform;
        logic.playerShield.gameObject.AddComponent<Renderer>();
        // Each skin texture is given a distinct name, and the damage test tells which one the skin
        // shows by object identity.
        logic.NormalTex = new Texture2D { name = "normal" };
        logic.NormalTex30 = new Texture2D { name = "normal30" };
        logic.NormalTex70 = new Texture2D { name = "normal70" };
        return logic;
    }

    protected static Transform CoolCam()
    {
        var cam = Host.Prefab("coolCam");
        cam.AddComponent<Camera>();
        // coolCamControl is handed the camera on its own object.
        cam.AddComponent<coolCamControl>().cam = cam.camera;
        return cam.transform;
    }

    protected static Rigidbody Missile()
    {
        var missile = Body(Host.Prefab("missile"), 0.3f);
        // Gravity is off, so only the missile's steering moves it.
        missile.rigidbody.useGravity = false;
        missile.AddComponent<MissileSteer>().explosionPrefab = Effect("explosion");
        return missile.rigidbody;
    }

    // A computer turret, as its prefab holds it.
    protected static Transform CpuTurret()
    {
        // This builds the turret template only; Cpu(number) later finds placed turrets by the
        // names "cpuTurret1", "cpuTurret2" and so on.
        var turret = Host.Prefab("cpuTurretPrefab");
        turret.tag = "cpu";
        turret.AddComponent<Collider>().radius = 1.5f;
        turret.AddComponent<Renderer>();
        turret.AddComponent<TurretSkin>();
        var head = Host.Child(turret, "turret");
        var barrel = Host.Child(head, "barrel", new Vector3(0, 1.5f, 0));
        Host.Child(barrel, "shootFrom", new Vector3(0, 0, 2.2f));
        Host.Child(turret, "smoker", new Vector3(0, 2, 0));
        var logic = turret.AddComponent<CPUTowerGameLogic>();
        logic.smokerPrefab = Effect("smoke");
        logic.NormalTex = new Texture2D { name = "normal" };
        logic.NormalTex30 = new Texture2D { name = "normal30" };
        logic.NormalTex70 = new Texture2D { name = "normal70" };
        var ai = turret.AddComponent<CPUTurretAI>();
        // The turret AI is limited to angles from -40 to 0.
        ai.minAngle = -40;
        ai.maxAngle = 0;
        var shell = Body(Host.Prefab("cpuShell"), 0.2f);
        var explode = shell.AddComponent<CPUExplode>();
        // One explosion prefab serves all three kinds of hit: player, enemy, and land or sea.
        explode.explosionPlayerPrefab = explode.explosionEnemyPrefab = explode.explosionLandSeaPrefab = Effect("explosion");
        shell.AddComponent<CPUProjectileGameLogic>();
        ai.projectile = shell.rigidbody;
        return turret.transform;
    }

    // The arena's GameLogic object with prepareGameArena and GameState.
    protected static GameObject GameLogic(Transform turretPrefab)
    {
        var logic = new GameObject("GameLogic");
        logic.AddComponent<GameState>();
        logic.AddComponent<prepareGameArena>().turretPrefab = turretPrefab;
        return logic;
    }

    // Each arena level holds its ground, HUD, the player and the GameLogic object.
    protected static void BuildArenas(Action<string> other = null)
    {
        // Every level whose name ends in "Level" gets the full arena: ground, HUD, player at the
        // origin, and GameLogic holding a computer turret template. Any other level is passed to
        // other, and nothing is built when other is null.
        Host.LevelBuilder = level =>
        {
            if (level.EndsWith("Level"))
            {
                Ground();
                Hud();
                Player(Vector3.zero);
                GameLogic(CpuTurret());
            }
            else other?.Invoke(level);
        };
    }

    /// <summary>
    /// Expects an object named cpuTurret plus the number to exist and to hold a CPUTowerGameLogic.
    /// </summary>
    protected static CPUTowerGameLogic Cpu(int number) =>
        GameObject.Find("cpuTurret" + number).GetComponent<CPUTowerGameLogic>();

    // Starts a round from the start screen's button and builds the arena it loads.
    protected static GameManager Round(int difficulty, int enemies)
    {
        var game = Boot();
        // Difficulty and enemy count are set before the click that starts the round.
        GameManager.sel_diff = difficulty;
        GameManager.sel_enemies = enemies;
        var button = WithAudio(new GameObject("StartButton"));
        Gui("GUIBackground");
        var start = button.AddComponent<StartButton>();
        // The button's background is the GUIBackground object created just above, found by name.
        start.GUIBackground = GameObject.Find("GUIBackground");
        Host.MouseDown(button);
        return game;
    }

    protected static void Frames(int count)
    {
        // Steps the host count times; zero or a negative count steps nothing.
        for (var i = 0; i < count; i++) Host.Step();
    }
}

// Bombers, dropships and the effects that come and go.
using System.Linq;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

public class BomberTests : GameTest
{
    [Fact]
    public void ABomberIsSentWhenTheTimerRunsOutAndAHitOrACrossingArmsTheNextMission()
    {
        BuildArenas();
        Round(1, 1);
        Host.Step();
        Host.Step();
        Object.Destroy(Cpu(1).GetComponent<CPUTurretAI>());
        var bomber = Host.Prefab("Bomber");
        bomber.AddComponent<Collider>().radius = 3;
        var destroy = bomber.AddComponent<destroyBomber>();
        destroy.takeCareOfIcon = true;
        destroy.explosionPrefab = Effect("bigExplosion");
        var command = new GameObject("BomberCommand").AddComponent<SendBomber>();
        command.bomberPrefab = bomber.transform;
        // The first mission timer starts between 4.9 and 5.1 s into the run, and its random length
        // lies between 25.5 (0.15 × 170) and 142.5 (0.75 × 190) seconds.
        Host.Run(4.9f);
        Assert.False(SendBomber.runBomberTimer);
        Host.Run(0.2f);
        Assert.True(SendBomber.runBomberTimer);
        Assert.InRange(System.Convert.ToSingle(SendBomber.bomberTimer), 0.15f * 170, 0.75f * 190);
        SendBomber.bomberTimer = 0.5f;
        Host.Run(0.6f);
        var sent = GameObject.Find("Bomber(Clone)").transform;
        Assert.True(SendBomber.bomberSentOnMission);
        Assert.False(SendBomber.runBomberTimer);
        // Measured flat from the vertical axis through the origin, the bomber sets off 146 to
        // 150.1 units out. One second later it is 125 to 135 out, so it closes in at roughly 15 to
        // 25 units a second.
        Assert.InRange(new Vector3(sent.position.x, 0, sent.position.z).magnitude, 146, 150.1f);
        Host.Run(1);
        Assert.InRange(new Vector3(sent.position.x, 0, sent.position.z).magnitude, 125, 135);

        // The shell starts 6 units ahead of the bomber along its forward direction and flies back
        // at it at 20 units a second without gravity. Within 0.2 s the gap shrinks to 2, inside
        // the bomber's radius of 3, so the physics step sends both objects OnCollisionEnter.
        var shell = (Rigidbody)Object.Instantiate(PlayerShell(), sent.position - sent.TransformDirection(Vector3.forward) * -6, Quaternion.identity);
        shell.useGravity = false;
        shell.velocity = sent.TransformDirection(Vector3.forward) * -20;
        Host.Run(0.2f);
        Assert.Equal(1, GameObject.Find("BonusDisplay/Radar").guiTexture.texture.frame);
        Assert.False(sent);
        Assert.NotNull(GameObject.Find("bigExplosion(Clone)"));
        Assert.Equal(1, GameManager.bombersDestroyed);
        // As at the start, the next timer begins about five seconds after the hit: it has not
        // started at 4.9 s and has by 5.3 s.
        Host.Run(4.7f);
        Assert.False(SendBomber.runBomberTimer);
        Host.Run(0.4f);
        Assert.True(SendBomber.runBomberTimer);
        Assert.False(SendBomber.bomberSentOnMission);

        // A bomber that crosses unharmed also arms the next mission.
        SendBomber.bomberTimer = 0.5f;
        // A second bomber flies its whole course unharmed and is gone within 15.1 s. The timer
        // restarts within 5.1 s after that.
        Host.Run(0.6f);
        var unharmed = GameObject.Find("Bomber(Clone)");
        Host.Run(15.1f);
        Assert.False(unharmed);
        Assert.False(SendBomber.runBomberTimer);
        Host.Run(5.1f);
        Assert.True(SendBomber.runBomberTimer);
    }

    [Fact]
    public void OnUberhellADropshipPutsDownTheReplacementTurret()
    {
        BuildArenas();
        Round(4, 2);
        Host.Step();
        Host.Step();
        Object.Destroy(Cpu(2).GetComponent<CPUTurretAI>());
        var dropship = Host.Prefab("dropship");
        dropship.AddComponent<SendDropship>().turretPrefab = CpuTurret();
        Host.Child(dropship, "Sphere", new Vector3(0, -3, 0));
        Cpu(1).dropshipPrefab = dropship.transform;
        // Damaging Cpu(1) brings the dropship, which is found as a clone one step later at zero
        // scale.
        Cpu(1).ApplyDamageFromPlayer(new Array(0, 200));
        Host.Step();
        var ship = GameObject.Find("dropship(Clone)").transform;
        Assert.Equal(Vector3.zero, ship.localScale);
        var top = ship.position.y;
        // The ship grows to half size in 4.5 s. After 8 more seconds it has come down 119 to 121
        // units from where it started.
        Host.Run(4.5f);
        Assert.Equal(0.5f, ship.localScale.x, 2);
        Host.Run(8);
        Assert.InRange(ship.position.y, top - 121, top - 119);
        Assert.NotNull(GameObject.Find("dropship(Clone)/Sphere"));
        // Steps until GameManager.replaceTurret is empty, capped at 1000 steps, so a queue that
        // never drains fails the asserts below instead of hanging.
        for (var i = 0; i < 1000 && GameManager.replaceTurret.length > 0; i++) Host.Step();
        var replacement = GameObject.Find("cpuTurret1");
        Assert.InRange(replacement.transform.position.y, -1, 0.01f);
        Assert.Same(replacement, GameManager.cpuTurretTable["cpuTurret1"]);
        Assert.Equal("enemyDeployed", GameManager.playWhichTurretSound);
        Host.Step();
        Assert.Null(GameObject.Find("dropship(Clone)/Sphere"));
        Host.Run(10);
        Assert.True(ship.position.y > top - 119);
        for (var i = 0; i < 2000 && ship; i++) Host.Step();
        Assert.False(ship);
        Assert.True(replacement);
    }

    [Fact]
    public void EffectsGrowFadeAndGo()
    {
        var ring = new GameObject("ring");
        ring.AddComponent<Renderer>();
        var debris = new GameObject("debris");
        debris.AddComponent<ParticleEmitter>();
        // Expando starts its debris emitter on the first step and grows the ring to a z scale of 7
        // to 8 by 0.3 s while fading it. By 0.5 s it has destroyed its object.
        var expando = ring.AddComponent<Expando>();
        expando.debris = debris.transform;
        ring.transform.localScale = new Vector3(1, 1, 1);
        Host.Step();
        Assert.True(debris.particleEmitter.emit);
        Assert.Equal(1, ring.renderer.material.color.a);
        Host.Run(0.3f);
        Assert.InRange(ring.transform.localScale.z, 7, 8);
        Assert.True(ring.renderer.material.color.a < 1);
        Host.Run(0.2f);
        Assert.False(ring);
        // However long the game has run, a fade-out takes fadeRate a second.
        var fading = new GameObject("fading");
        fading.AddComponent<Renderer>();
        var fade = fading.AddComponent<Expando>();
        fade.debris = debris.transform;
        // Starting FadeOut directly runs its first pass at once: alpha falls from 1 by fadeRate ×
        // deltaTime, for example to 0.96 if fadeRate is 2 and deltaTime is 0.02.
        fade.StartCoroutine(new CompilerGenerated.FadeOut___generator202_Enumerator(fade));
        Assert.Equal(1 - fade.fadeRate * Time.deltaTime, fading.renderer.material.color.a, 3);
        Object.Destroy(fading);

        var smoke = new GameObject("smoke");
        smoke.AddComponent<Renderer>();
        // ObjFadeAndDestroy keeps the smoke opaque through 0.9 s, has begun fading by 1.4 s and
        // destroys it by 4.4 s.
        smoke.AddComponent<ObjFadeAndDestroy>();
        Host.Run(0.9f);
        Assert.Equal(1, smoke.renderer.material.color.a);
        Host.Run(0.5f);
        Assert.InRange(smoke.renderer.material.color.a, 0.1f, 0.99f);
        Host.Run(3);
        Assert.False(smoke);

        var tower = new GameObject("tower");
        tower.transform.localScale = Vector3.zero;
        var grow = tower.AddComponent<ObjGrowUp>();
        // With a 0.5 s delay the tower is still at scale 0 at 0.4 s. By 2.9 s it has grown to
        // localObjScale, 2, to one decimal place.
        grow.initialDelay = 0.5f;
        grow.localObjScale = 2;
        Host.Run(0.4f);
        Assert.Equal(0, tower.transform.localScale.x);
        Host.Run(2.5f);
        Assert.Equal(2, tower.transform.localScale.y, 1);
    }
}

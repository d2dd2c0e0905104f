/*
 * Tests for trap, enemy and ambience scripts, run on a test engine instead of a live game. Each
 * test calls Engine.NewScene, builds objects with Scene.Make and Scene.Add, and sets the public
 * fields the scripts read. It then advances frames with Engine.Tick or fires messages with
 * SendMessage. Finally it checks the results: clips recorded as one-shots on audio sources,
 * positions, active flags and component state. Several expected values are tick counts, so
 * changing a script's timer or interval logic can break them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrapTests
{
    /// <summary>
    /// The two scripts get the same 0.2–0.3 interval range, yet the test expects one acid clip and
    /// no frog clip after 8 ticks, then two acid clips and one frog clip after 20. These counts are
    /// tied to how each script picks and waits out its interval.
    /// </summary>
    [Fact]
    public void AmbientSoundsPlayAtRandomIntervals()
    {
        Engine.NewScene();
        AcidRainSound acid = Scene.Make<AcidRainSound>();
        acid.source = Scene.Add<AudioSource>(acid);
        // The clips are set by reflection on public fields acid1 to acid6. Renaming or hiding any
        // of them makes GetField return null and SetValue throw a NullReferenceException.
        for (int n = 1; n <= 6; n++)
            typeof(AcidRainSound).GetField("acid" + n).SetValue(acid, new AudioClip { name = "acid" + n });
        acid.min = 0.2f;
        acid.max = 0.3f;
        FrogQua frog = Scene.Make<FrogQua>();
        frog.source = Scene.Add<AudioSource>(frog);
        frog.clip = new AudioClip { name = "qua" };
        frog.min = 0.2f;
        frog.max = 0.3f;

        Engine.Tick(8);
        Assert.Single(acid.source.oneShots);
        Assert.Empty(frog.source.oneShots);
        Engine.Tick(12);
        Assert.Equal(2, acid.source.oneShots.Count);
        Assert.All(acid.source.oneShots, c => Assert.StartsWith("acid", c.name));
        Assert.Equal("qua", frog.source.oneShots.Single().name);
        // Setting both bounds to zero removes the wait, so 100 more ticks are expected to play all
        // six distinct clips.
        acid.min = acid.max = 0;
        Engine.Tick(100);
        Assert.Equal(6, acid.source.oneShots.Select(c => c.name).Distinct().Count());
    }

    /// <summary>
    /// The indian is made at x = 1 with distX −2 and faces left, so its patrol is expected to swing
    /// between about −1 and +1. The checks allow 0.2 either way.
    /// </summary>
    [Fact]
    public void IndianPatrolsThenDiesOnHit3AndComesBackAtItsSpot()
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        Flag flag = Scene.Flag(Scene.Hero(), 1, 0);
        BigIndian indian = Scene.Make<BigIndian>("Indian", 1);
        indian.speed = 5;
        indian.distX = -2;
        indian.isFacingLeft = true;
        indian.rb = Scene.Add<Rigidbody2D>(indian);
        indian.rb.gravityScale = 0;
        indian.anim = Scene.Add<Animator>(indian);
        indian.circcol = Scene.Add<BoxCollider2D>(indian);
        indian.flagscr = flag;
        // The min starts at 1 and the max at −1, so only positions the indian actually reaches can
        // widen them.
        float left = 1, right = -1;
        for (int frame = 0; frame < 100; frame++)
        {
            Engine.Tick();
            left = Math.Min(left, indian.transform.position.x);
            right = Math.Max(right, indian.transform.position.x);
        }
        Assert.InRange(left, -1.2f, -0.8f);
        Assert.InRange(right, 0.8f, 1.2f);

        float pushed = indian.rb.velocity.x;
        // The hit3 contact is placed one unit left of the indian, so the knock-back is expected to
        // raise its x velocity.
        indian.gameObject.SendMessage("OnTriggerEnter2D", Scene.Contact("hit3", indian.transform.position.x - 1));
        Engine.Tick();
        Assert.True(indian.dead);
        Assert.True(indian.rb.velocity.x > pushed);
        Assert.Equal(RigidbodyConstraints2D.None, indian.rb.constraints);
        Assert.True(indian.rb.angularVelocity > 0);
        Assert.False(indian.anim.enabled || indian.circcol.enabled);
        Assert.Equal(0, flag.curenemies);
        Assert.Equal("enemyhitted", aud.enemy.oneShots[0].name);
        Assert.StartsWith("bigdeath", aud.enemy.oneShots[1].name);
        // The object is still active after 90 ticks but inactive after 110, which brackets the
        // delay before a dead indian is switched off.
        Engine.Tick(90);
        Assert.True(indian.gameObject.activeSelf);
        Engine.Tick(20);
        Assert.False(indian.gameObject.activeSelf);

        // Re-enabling is expected to reset the indian fully: back at its spawn point (1, 0, 0),
        // alive, with animator and collider on and rotation frozen again.
        indian.gameObject.SetActive(true);
        Assert.Equal(new Vector3(1, 0, 0), indian.transform.position);
        Assert.False(indian.dead);
        Assert.True(indian.anim.enabled && indian.circcol.enabled);
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation, indian.rb.constraints);
        // With teleport set, enabling keeps the position given while inactive instead of snapping
        // back to the spawn point.
        indian.teleport = true;
        indian.gameObject.SetActive(false);
        indian.transform.position = new Vector3(4, 0, 0);
        indian.gameObject.SetActive(true);
        Assert.Equal(new Vector3(4, 0, 0), indian.transform.position);
    }

    /// <summary>
    /// The trigger sits at (4, 1), and both rocks are expected to be hidden after the first tick. A
    /// hit contact shows a rock at the trigger's position, and later hit2 contacts alternate
    /// between rock 1 and rock 2.
    /// </summary>
    [Fact]
    public void EachHitBringsTheIdleChuckRockToTheTrigger()
    {
        Engine.NewScene();
        ChuckRockTrigger trigger = Scene.Make<ChuckRockTrigger>("trigger", 4, 1);
        trigger.rock1 = new GameObject("rock 1");
        trigger.rock2 = new GameObject("rock 2");
        Engine.Tick();
        Assert.False(trigger.rock1.activeSelf || trigger.rock2.activeSelf);

        trigger.gameObject.SendMessage("OnTriggerEnter2D", Scene.Contact("hit2"));
        Assert.True(trigger.rock1.activeSelf);
        Assert.False(trigger.rock2.activeSelf);
        Assert.Equal(new Vector3(4, 1, 0), trigger.rock1.transform.position);
        // Rock 1 is moved away first, so the later position check on rock 2 shows that rock 2 was
        // placed at the trigger itself.
        trigger.rock1.transform.position = new Vector3(9, 0, 0);
        trigger.gameObject.SendMessage("OnTriggerEnter2D", Scene.Contact("hit3"));
        Assert.True(trigger.rock1.activeSelf);
        trigger.gameObject.SendMessage("OnTriggerEnter2D", Scene.Contact("hit2"));
        Assert.True(trigger.rock2.activeSelf);
        Assert.False(trigger.rock1.activeSelf);
        Assert.Equal(new Vector3(4, 1, 0), trigger.rock2.transform.position);
        trigger.gameObject.SendMessage("OnTriggerEnter2D", Scene.Contact("hit2"));
        Assert.True(trigger.rock1.activeSelf);
        Assert.False(trigger.rock2.activeSelf);
    }

    /// <summary>
    /// The throw point is at (2, 1) and turned 30 degrees. A copy of the dart is expected at that
    /// point with a transform.right y of sin 30° = 0.5, and a "drotic" clip is expected on the
    /// other source.
    /// </summary>
    [Fact]
    public void ShotThrowsADartFacingTheThrowersSideThatFliesAndIsGone()
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        DroticInstance thrower = Scene.Make<DroticInstance>("thrower");
        thrower.anim = Scene.Add<Animator>(thrower);
        thrower.papa = thrower.gameObject;
        thrower.droticPoint = new GameObject("point").transform;
        thrower.droticPoint.position = new Vector3(2, 1, 0);
        thrower.droticPoint.rotation = Quaternion.AngleAxis(30, Vector3.forward);
        DroticFly dart = Scene.Make<DroticFly>("dart", 0, -50);
        dart.rb = Scene.Add<Rigidbody2D>(dart);
        dart.rb.gravityScale = 0;
        dart.speedFly = 100;
        thrower.drotic = dart.gameObject;
        Destroyer destroyer = Scene.Make<Destroyer>();
        destroyer.timer = 0.5f;
        Engine.Tick();

        thrower.gameObject.SendMessage("Shot");
        // The new dart is read as the last object the engine registered, so Shot must create its
        // copy last.
        GameObject shot = Engine.objects.Last();
        Assert.Equal(new Vector3(2, 1, 0), shot.transform.position);
        Assert.Equal("drotic", aud.other.oneShots.Last().name);
        Assert.Equal(0.5f, shot.transform.right.y, 3);
        Engine.Tick(10);
        Assert.True(shot.transform.position.x < 2);
        // The destroyer's timer is 0.5. After 10 ticks it still exists, and after 110 both it and
        // the thrown dart are expected gone, checked with == null on the destroyed objects.
        Assert.True(destroyer.gameObject != null);
        Engine.Tick(100);
        Assert.True(shot == null);
        Assert.True(destroyer.gameObject == null);

        // Mirroring the thrower with a negative x scale is expected to make the next dart face
        // straight left, with right.x = −1.
        thrower.transform.localScale = new Vector3(-1, 1, 1);
        thrower.gameObject.SendMessage("Shot");
        Assert.Equal(-1, Engine.objects.Last().transform.right.x, 3);

        thrower.anim.SetBool("shoot", true);
        thrower.gameObject.SendMessage("StopShoot");
        Assert.False(thrower.anim.GetBool("shoot"));
    }

    /// <summary>
    /// With a 0.5 timer, only stone 0 is on after the first tick, and still only one stone is on 10
    /// ticks later. The loop runs up to 300 ticks and asserts stone 2 never appears before stone 1.
    /// </summary>
    [Fact]
    public void StonesDropOneAfterAnotherRoundTheRing()
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        FallingStonesBox box = Scene.Make<FallingStonesBox>();
        box.stones = Enumerable.Range(0, 3).Select(i => new GameObject("stone " + i)).ToArray();
        box.timer = 0.5f;
        Engine.Tick();
        Assert.Equal(new[] { true, false, false }, box.stones.Select(s => s.activeSelf));
        Engine.Tick(10);
        Assert.Single(box.stones, s => s.activeSelf);

        for (int frame = 0; frame < 300 && !box.stones[2].activeSelf; frame++)
        {
            Engine.Tick();
            Assert.False(box.stones[2].activeSelf && !box.stones[1].activeSelf);
        }
        Assert.All(box.stones, s => Assert.True(s.activeSelf));
        Assert.Equal(3, aud.other.oneShots.Count(c => c.name == "swish"));
        // A "swish" is expected once per stone. Switching stone 0 off and waiting 100 ticks checks
        // that the cycle wraps back round to it.
        box.stones[0].SetActive(false);
        Engine.Tick(100);
        Assert.True(box.stones[0].activeSelf);
    }

    /// <summary>
    /// Both fireballs share a timer of 1. The lava one is expected to replay after a Stop within
    /// about 55 ticks and never to play "instmeteor". The other starts only after the hero is moved
    /// to (5, 0, 0), and then plays "instmeteor".
    /// </summary>
    [Fact]
    public void FireballsBurstOnTheirTimerTheLavaOnesAlwaysTheOthersNearTheHero()
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        GGMovement hero = Scene.Hero(50);
        FireBallLava lava = Scene.Make<FireBallLava>("lava");
        FireBallLava near = Scene.Make<FireBallLava>("near");
        foreach (FireBallLava fire in new[] { lava, near })
        {
            fire.ps = Scene.Add<ParticleSystem>(fire);
            fire.timer = 1;
            fire.gg = hero.gameObject;
        }
        lava.lavafluid = true;
        Engine.Tick(30);
        Assert.True(lava.ps.isPlaying);
        Assert.False(near.ps.isPlaying);
        lava.ps.Stop();
        Engine.Tick(40);
        Assert.False(lava.ps.isPlaying);
        Engine.Tick(15);
        Assert.True(lava.ps.isPlaying);
        Assert.DoesNotContain(aud.other.oneShots, c => c.name == "instmeteor");

        hero.transform.position = new Vector3(5, 0, 0);
        Engine.Tick(30);
        Assert.True(near.ps.isPlaying);
        Assert.Equal("instmeteor", aud.other.oneShots.Last().name);
        near.ps.Stop();
        Engine.Tick(10);
        Assert.False(near.ps.isPlaying);
    }

    /// <summary>
    /// The platform starts at (0, 5) and must have dropped below y = 5 within 10 ticks. Hitting
    /// ground is then expected to: play its particles, make the body kinematic, hide the sprite and
    /// collider, clear the rig's cat flag, set yshift to 3 and play "endplatform".
    /// </summary>
    [Fact]
    public void EndPlatformLandsBurstsAndFreesTheCamera()
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        Camera cam = Scene.Camera();
        Camera2DFollow rig = Scene.Make<Camera2DFollow>();
        rig.cat = true;
        rig.target = rig.transform;
        rig.damping = 1;
        ForestFallinPlat plat = Scene.Make<ForestFallinPlat>("platform", 0, 5);
        plat.particles = Scene.Add<ParticleSystem>(plat);
        plat.sprite = Scene.Add<SpriteRenderer>(plat);
        plat.boxcol = Scene.Add<BoxCollider2D>(plat);
        plat.rb = Scene.Add<Rigidbody2D>(plat);
        plat.cam = rig;
        Engine.Tick(10);
        Assert.True(plat.transform.position.y < 5);

        plat.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Scene.Contact("ground", 0, 8)));
        Assert.True(plat.particles.isPlaying && plat.rb.isKinematic);
        Assert.False(plat.sprite.enabled || plat.boxcol.enabled || rig.cat);
        Assert.Equal(3, rig.yshift);
        Assert.Equal("endplatform", aud.other.oneShots.Last().name);
        // With the cat flag cleared, one tick is expected to move the camera off the origin.
        Engine.Tick();
        Assert.NotEqual(new Vector3(0, 0, 0), cam.transform.position);

        // Toggling the object off and on is expected to put the platform back at (0, 5) with
        // sprite, collider and dynamic body restored.
        plat.gameObject.SetActive(false);
        plat.gameObject.SetActive(true);
        Assert.Equal(new Vector3(0, 5, 0), plat.transform.position);
        Assert.True(plat.sprite.enabled && plat.boxcol.enabled && !plat.rb.isKinematic);
    }

    /// <summary>
    /// The particles are expected to start on the first tick and again each time the object is
    /// re-enabled, even after a manual Stop.
    /// </summary>
    [Fact]
    public void AppearPlaysItsParticlesEachTimeTheObjectComesOn()
    {
        Engine.NewScene();
        AppearOnEnable appear = Scene.Make<AppearOnEnable>();
        appear.particles = Scene.Add<ParticleSystem>(appear);
        Engine.Tick();
        Assert.True(appear.particles.isPlaying);
        appear.particles.Stop();
        appear.gameObject.SetActive(false);
        appear.gameObject.SetActive(true);
        Assert.True(appear.particles.isPlaying);
    }
}

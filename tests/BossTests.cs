/*
 * Exercises the Ah Puch boss and its meteor and skull spawners. Boss wires up the boss with the
 * hero, its particle systems and clips, the twin, and a flag that waits for one enemy. Animation
 * events such as PreStaffAttack, StaffAttack, ScullAttack and SetDamageble, and the physics
 * callbacks, are delivered with SendMessage by name, while Engine.Tick advances frames. The boss's
 * state field gates the fight: at the default 0 it does nothing, at 1 it fights, and death sets it
 * to 2. Random picks are seeded so the coverage loops are repeatable.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

public class BossTests
{
    /// <summary>Ah Puch at x 5 with one meteor slot, five skull slots, the twin and his flag.</summary>
    static AhPuch Boss(GGMovement hero)
    {
        AhPuch boss = Scene.Make<AhPuch>("Ah Puch", 5);
        boss.anim = Scene.Add<Animator>(boss);
        boss.ggmove = hero;
        boss.gg = hero.gameObject;
        // The attack test's tick counts (an attack within 31 ticks, none in the next 40, one
        // within the 15 after) depend on this timer together with the frame length Engine uses.
        boss.timerAttack = 1;
        boss.staffPS = Scene.Add<ParticleSystem>(boss);
        boss.scullPS = Scene.Make<ParticleSystem>();
        boss.sor = Scene.Add<AudioSource>(boss);
        boss.hit = new AudioClip { name = "hit" };
        boss.death = new AudioClip { name = "death" };
        boss.ahrocksp = Scene.Make<AhRockSpawn>();
        // There is a single meteor slot, so index 0 is the object that StaffAttack is expected to
        // bring back.
        boss.ahrocksp.all_objects = new[] { new GameObject("meteor") };
        boss.ahscullsp = Scene.Make<AhScullSpawn>();
        boss.ahscullsp.spawnpoint = new GameObject("spawn point").transform;
        boss.ahscullsp.all_objects = Enumerable.Range(0, 5).Select(i => new GameObject("skull " + i)).ToArray();
        boss.tw = Scene.Make<Twin>();
        boss.tw.anim = Scene.Add<Animator>(boss.tw);
        // The flag waits for one enemy and no coins, so the boss's death alone can bring
        // curenemies to 0 and make the flag ready.
        boss.flag = Scene.Flag(hero, 1, 0);
        return boss;
    }

    [Fact]
    public void BossAttacksEveryTimerFacesTheHeroAndItsEventsDropMeteorsAndSkulls()
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        Camera cam = Scene.Camera();
        // The hero is at x 10, to the right of the boss at x 5. The boss therefore faces right,
        // which it shows by flipping its localScale.x to -1.
        AhPuch boss = Boss(Scene.Hero(10));
        // With state still at the default 0, forty frames pass without any attack animation.
        Engine.Tick(40);
        Assert.Null(boss.anim.lastPlayed);

        boss.state = 1;
        Engine.Tick();
        Assert.True(boss.isFacingRight);
        Assert.Equal(-1, boss.transform.localScale.x);
        Engine.Tick(30);
        Assert.Contains(boss.anim.lastPlayed, new[] { "AhStaffAttack", "AhScullAttack" });
        // lastPlayed is cleared so the next window shows whether another attack starts. None
        // starts in the next 40 ticks and one starts within the 15 after, so attacks are spaced
        // apart rather than played every frame.
        boss.anim.lastPlayed = null;
        Engine.Tick(40);
        Assert.Null(boss.anim.lastPlayed);
        Engine.Tick(15);
        Assert.NotNull(boss.anim.lastPlayed);

        GameObject meteor = boss.ahrocksp.all_objects[0];
        // The meteor is switched on first, so PreStaffAttack can be seen turning it off before
        // StaffAttack turns it back on.
        meteor.SetActive(true);
        boss.gameObject.SendMessage("PreStaffAttack");
        Assert.False(meteor.activeSelf);
        boss.gameObject.SendMessage("StaffAttack");
        Assert.True(meteor.activeSelf);
        Assert.True(boss.staffPS.isPlaying);
        Assert.Equal("bigMeteoCollis", aud.other.oneShots.Last().name);
        // One frame lets the shake started by the staff attack move the camera away from the
        // origin.
        Engine.Tick();
        Assert.NotEqual(new Vector3(0, 0, 0), cam.transform.position);

        boss.gameObject.SendMessage("ScullAttack");
        Assert.True(boss.ahscullsp.all_objects[0].activeSelf);
    }

    [Fact]
    public void BossHoldsItsAttacksWhileTheHeroIsDeadButStillTurns()
    {
        Engine.NewScene();
        Scene.Aud();
        GGMovement hero = Scene.Hero(10);
        AhPuch boss = Boss(hero);
        boss.state = 1;
        // With the hero dead, 100 frames bring no attack, but the boss still turns. Moving the
        // hero to x 0, to the left of the boss at x 5, makes it face left with scale 1.
        hero.dead = true;
        Engine.Tick(100);
        Assert.Null(boss.anim.lastPlayed);
        Assert.True(boss.isFacingRight);
        hero.transform.position = new Vector3(0, 0, 0);
        Engine.Tick();
        Assert.False(boss.isFacingRight);
        Assert.Equal(1, boss.transform.localScale.x);
    }

    [Fact]
    public void ThirdHitKillsTheBossFreesTheTwinAndStoresTheAchievement()
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        Scene.Camera();
        AhPuch boss = Boss(Scene.Hero(10));
        Engine.Tick();
        boss.state = 1;
        // Only contacts tagged hit2 do damage, and hp starts at 3. Each hit takes hp from 3 to 2
        // and then to 1, playing AhDamage and the hit clip. SetDamageble re-arms the boss between
        // hits.
        Collider2D staff = Scene.Contact("hit2");
        for (int hp = 2; hp > 0; hp--)
        {
            boss.gameObject.SendMessage("OnTriggerEnter2D", staff);
            Assert.Equal((hp, "AhDamage", "hit"), (boss.hp, boss.anim.lastPlayed, boss.sor.oneShots.Last().name));
            boss.gameObject.SendMessage("SetDamageble");
        }
        // The third hit takes hp to zero. It is expected to play death, set state 2 on the boss
        // and on its animator, free the twin, switch to the win music, count the flag down to
        // ready, and store the "Ah" achievement so that reading it back returns true.
        boss.gameObject.SendMessage("OnTriggerEnter2D", staff);

        Assert.Equal("death", boss.sor.oneShots.Last().name);
        Assert.Equal(2, boss.state);
        Assert.Equal(2, boss.anim.GetInteger("state"));
        Assert.True(boss.tw.anim.GetBool("free"));
        Assert.Equal("win", aud.music.clip.name);
        Assert.Equal(0, boss.flag.curenemies);
        Assert.True(boss.flag.ready);
        Steamworks.SteamUserStats.GetAchievement("Ah", out bool achieved);
        Assert.True(achieved);
    }

    [Fact]
    public void HitCountsOnceUntilReArmedAndOnlyFromHit2()
    {
        Engine.NewScene();
        Scene.Aud();
        Scene.Camera();
        AhPuch boss = Boss(Scene.Hero(10));
        Engine.Tick();
        // A hit3 contact leaves hp at 3. The two hit2 contacts that follow remove only one point,
        // because the boss is not re-armed between them.
        boss.gameObject.SendMessage("OnTriggerEnter2D", Scene.Contact("hit3"));
        Assert.Equal(3, boss.hp);
        boss.gameObject.SendMessage("OnTriggerEnter2D", Scene.Contact("hit2"));
        boss.gameObject.SendMessage("OnTriggerEnter2D", Scene.Contact("hit2"));
        Assert.Equal(2, boss.hp);
        boss.gameObject.SendMessage("SetDamageble");
        boss.gameObject.SendMessage("OnTriggerEnter2D", Scene.Contact("hit2"));
        Assert.Equal(1, boss.hp);
    }

    /// <summary>
    /// The rock is built with its thirteen sprite fields spr1 to spr13 filled by reflection. Each
    /// sprite's name, "sprite n", then shows which field was picked.
    /// </summary>
    static AhRock Rock(float x, float y)
    {
        AhRock rock = Scene.Make<AhRock>("meteor", x, y);
        rock.gameObject.tag = "rock";
        rock.spren = Scene.Add<SpriteRenderer>(rock);
        for (int n = 1; n <= 13; n++)
            typeof(AhRock).GetField("spr" + n).SetValue(rock, new Sprite { name = "sprite " + n });
        rock.ps = Scene.Add<ParticleSystem>(rock);
        rock.ps2 = Scene.Make<ParticleSystem>();
        rock.boxcol = Scene.Add<CircleCollider2D>(rock);
        rock.rb = Scene.Add<Rigidbody2D>(rock);
        return rock;
    }

    [Fact]
    public void MeteorFallsFromAboveItsSpotAndBurstsOnTheGround()
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        Camera cam = Scene.Camera();
        AhRockSpawn spawn = Scene.Make<AhRockSpawn>();
        AhRock rock = Rock(3, 1);
        // The rock sits in slot 1 and slot 0 is left empty; a single Attack is expected to launch
        // the rock.
        spawn.all_objects = new[] { null, rock.gameObject };
        Engine.Tick();
        // After the first frame the spawner's objects are inactive until an Attack.
        Assert.False(rock.gameObject.activeSelf);

        spawn.Attack();
        // The launch height is measured above the rock's own spot at y 1 and must fall between 3
        // and 9, while x stays at 3.
        float height = rock.transform.position.y - 1;
        Assert.InRange(height, 3, 9);
        Assert.Equal(3, rock.transform.position.x);
        Assert.NotNull(rock.spren.sprite);
        Engine.Tick(10);
        Assert.True(rock.transform.position.y < height + 1);

        // A wall contact is ignored. A ground contact (tag ground, layer 8) counts only while the
        // rock itself is tagged "rock": untagged, it stays non-kinematic.
        rock.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Scene.Contact("wall")));
        rock.gameObject.tag = "Untagged";
        rock.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Scene.Contact("ground", 0, 8)));
        Assert.False(rock.rb.isKinematic);
        rock.gameObject.tag = "rock";
        rock.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Scene.Contact("ground", 0, 8)));
        Assert.True(rock.rb.isKinematic);
        Assert.False(rock.spren.enabled || rock.boxcol.enabled);
        Assert.True(rock.ps.isPlaying && rock.ps2.isPlaying);
        Assert.Equal("expmeteor", aud.other.oneShots.Last().name);
        Engine.Tick();
        Assert.NotEqual(new Vector3(0, 0, 0), cam.transform.position);

        // TurnOff hides the rock. The next Attack makes it non-kinematic again, so a burst rock
        // can fall a second time.
        spawn.TurnOff();
        Assert.False(rock.gameObject.activeSelf);
        spawn.Attack();
        Assert.False(rock.rb.isKinematic);
    }

    [Fact]
    public void MeteorPicksAllThirteenSpritesAndHeightsThreeToNine()
    {
        Engine.NewScene();
        AhRock rock = Rock(0, 0);
        Engine.Tick();
        // Toggling the rock off and on reruns its activation. Its base y is 0, so each recorded y
        // is the height itself. The exact set 3 to 9 shows heights are whole numbers covering that
        // whole range.
        Random.InitState(5);
        var sprites = new HashSet<string>();
        var heights = new HashSet<float>();
        for (int i = 0; i < 300; i++)
        {
            rock.gameObject.SetActive(false);
            rock.gameObject.SetActive(true);
            sprites.Add(rock.spren.sprite.name);
            heights.Add(rock.transform.position.y);
        }
        Assert.Equal(13, sprites.Count);
        Assert.Equal(new float[] { 3, 4, 5, 6, 7, 8, 9 }, heights.OrderBy(h => h));
    }

    [Fact]
    public void SkullFliesSteeringAtTheHeroThenFallsAndBurstsLeavingItsSpear()
    {
        Engine.NewScene();
        // The hero at (10, 3.5) is to the right of and below the spawn point at (0, 5). The skull
        // is launched with negative x velocity and must steer round toward the hero.
        GameObject hero = Scene.Hero(10, 3.5f).gameObject;
        AhScullSpawn spawn = Scene.Make<AhScullSpawn>();
        spawn.spawnpoint = new GameObject("spawn point").transform;
        spawn.spawnpoint.position = new Vector3(0, 5, 0);
        AhScull skull = Scene.Make<AhScull>("skull");
        skull.psExp = Scene.Add<ParticleSystem>(skull);
        skull.psFire = Scene.Make<ParticleSystem>();
        skull.rb = Scene.Add<Rigidbody2D>(skull);
        skull.circcol = Scene.Add<CircleCollider2D>(skull);
        skull.timer = 1;
        skull.startForce = 100;
        skull.force = 10;
        skull.spear = new GameObject("spear");
        skull.player = hero;
        skull.spren = Scene.Add<SpriteRenderer>(skull);
        skull.sor = Scene.Add<AudioSource>(skull);
        skull.clip1 = new AudioClip { name = "fly" };
        skull.clip2 = new AudioClip { name = "burst" };
        // The skull is slot 0 and is followed by four empty objects. The first Attack is expected
        // to launch slot 0.
        spawn.all_objects = new[] { skull.gameObject }.Concat(Enumerable.Range(1, 4).Select(i => new GameObject("skull " + i))).ToArray();
        Engine.Tick();
        Assert.All(spawn.all_objects, s => Assert.False(s.activeSelf));

        spawn.Attack();
        Assert.Equal(new Vector3(0, 5, 0), skull.transform.position);
        Assert.True(skull.psFire.isPlaying);
        Assert.Equal("fly", skull.sor.oneShots.Last().name);
        Assert.True(skull.rb.velocity.x < 0);
        Engine.Tick(30);
        Assert.True(skull.rb.velocity.x > 0);
        // While its timer runs the skull flies without gravity. By 60 frames gravity is back at 1
        // and it falls.
        Assert.Equal(0, skull.rb.gravityScale);
        Engine.Tick(30);
        Assert.Equal(1, skull.rb.gravityScale);

        // Hitting the Player bursts the skull. Its sprite, collider and fire go off, while the
        // spear, the explosion and kinematic mode come on, with the burst clip played.
        skull.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Scene.Contact("Player")));
        Assert.False(skull.spren.enabled || skull.circcol.enabled || skull.psFire.isPlaying);
        Assert.True(skull.spear.activeSelf && skull.psExp.isPlaying && skull.rb.isKinematic);
        Assert.Equal("burst", skull.sor.oneShots.Last().name);
    }

    [Fact]
    public void SkullRingWrapsFromTheFifthToTheFirst()
    {
        Engine.NewScene();
        AhScullSpawn spawn = Scene.Make<AhScullSpawn>();
        spawn.spawnpoint = new GameObject("spawn point").transform;
        spawn.spawnpoint.position = new Vector3(1, 2, 0);
        spawn.all_objects = Enumerable.Range(0, 5).Select(i => new GameObject("skull " + i)).ToArray();
        Engine.Tick();
        for (int i = 0; i < 5; i++)
            spawn.Attack();
        // The states match a ring in which each Attack places the current slot at the spawn point
        // and switches the following slot off. The fifth Attack turns slot 4 on and slot 0 off.
        Assert.Equal(new[] { false, true, true, true, true }, spawn.all_objects.Select(s => s.activeSelf));
        Assert.All(spawn.all_objects.Skip(1), s => Assert.Equal(new Vector3(1, 2, 0), s.transform.position));
        for (int free = 1; free <= 5; free++)
        {
            spawn.Attack();
            // Each further Attack leaves exactly slot free % 5 off. For example, the sixth Attack
            // (free 1) turns slot 0 on and slot 1 off, and the tenth (free 5) leaves slot 0 off.
            Assert.Equal(Enumerable.Range(0, 5).Select(i => i != free % 5), spawn.all_objects.Select(s => s.activeSelf));
        }
    }
}

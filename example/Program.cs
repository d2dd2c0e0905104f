// Does the engine's part for the lava world's last stages: builds the scene as the editor would hold
// it, runs frames, and delivers the contacts and animation events that physics and animations would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// The object's constructor adds it to the engine's scene list, so nothing needs registering
    /// afterward. It starts active at (x, y, 0), and the returned component is the only one it has
    /// besides its Transform.
    /// </summary>
    static T Add<T>(string name, float x = 0, float y = 0) where T : Component, new()
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Puts a further component on the object that already carries c, so one object can hold
    /// several parts, as the hero's script, Rigidbody2D and BoxCollider2D do.
    /// </summary>
    static T With<T>(Component c) where T : Component, new() => c.gameObject.AddComponent<T>();

    /// <summary>
    /// A clip carries only its name, and the printed steps use that name to tell which sound was
    /// played.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// The new flag gets empty objects for its particle and sign slots, two labels, and the hero
    /// and camera rig. It also gets ggGo and enemies of 1 and the given nextStage: the boss stage
    /// for stage 5, null for the boss's own flag.
    /// </summary>
    static Flag MakeFlag(string name, float x, GGMovement hero, Camera2DFollow rig, GameObject nextStage)
    {
        Flag flag = Add<Flag>(name, x);
        flag.particles = new GameObject("particles");
        flag.coinParticles = new GameObject("coin particles");
        flag.enemyParticles = new GameObject("enemy particles");
        flag.uiFlag = new GameObject("flag sign");
        flag.anim = With<Animator>(flag);
        flag.coinsLabel = Add<Text>("coins label");
        flag.enemiesLabel = Add<Text>("enemies label");
        flag.ggscr = hero;
        flag.camscr = rig;
        flag.ggGo = 1;
        flag.enemies = 1;
        flag.nextStage = nextStage;
        return flag;
    }

    static void Say(string step) => Console.WriteLine(step);

    static void Main()
    {
        // With a fixed seed every Random.Range draw, such as a camera shake offset, comes out the
        // same on each run, so the printed positions repeat.
        UnityEngine.Random.InitState(1);
        PlayerPrefs.SetInt("curlevel", 5);
        // Clears objects and coroutines left in the engine's static lists, so only what is created
        // below forms the scene; the first Tick loads it.
        Engine.NewScene();

        Aud aud = Add<Aud>("Aud");
        aud.music = With<AudioSource>(aud);
        aud.pause = With<AudioSource>(aud);
        aud.gg = With<AudioSource>(aud);
        aud.enemy = With<AudioSource>(aud);
        aud.other = With<AudioSource>(aud);
        // Each name must match a public field of Aud. GetField gives null for a name that matches
        // none, and SetValue on null then throws.
        foreach (string field in new[] { "lava", "boss", "win", "blabla", "enterflag", "readyflag", "flagsparcles", "enemyhitted",
            "rockCollis", "bigMeteoCollis", "expmeteor", "bigdeath1", "bigdeath2", "bigdeath3", "bigdeath4", "bigdeath5",
            "bigdeath6", "bigdeath7", "bigdeath8", "bigdeath9" })
            typeof(Aud).GetField(field).SetValue(aud, Clip(field));

        GGMovement hero = Add<GGMovement>("hero", 4);
        hero.gameObject.tag = "Player";
        hero.speed = 5;
        hero.rb = With<Rigidbody2D>(hero);
        // The stub detects no ground contact, so gravity 0 keeps the hero level; with gravityScale
        // 1 its y velocity would drop by 9.81 × 0.02 each frame.
        hero.rb.gravityScale = 0;
        // This collider is passed by hand as the other collider of every trigger message the hero
        // causes below.
        BoxCollider2D heroBody = With<BoxCollider2D>(hero);
        // The rig starts at (4, 2), the hero's x plus a y shift of 2, so the rig already sits on
        // its aim.
        Camera2DFollow rig = Add<Camera2DFollow>("camera rig", 4, 2);
        rig.target = hero.transform;
        // With damping 1 and frames of 0.02 s, each LateUpdate while cat is on closes 2% of the
        // gap to the aim.
        rig.damping = 1;
        rig.yshift = 2;
        Camera cam = Add<Camera>("camera");
        With<CameraShake>(cam);
        Collider2D ground = Add<BoxCollider2D>("ground");
        ground.gameObject.layer = 8;

        // Stage 5: a patrolling Indian, and its flag leading to the boss stage.
        F_Stage_Boss bossStage = Add<F_Stage_Boss>("boss stage");
        // The boss stage is off before the scene loads, so the first Tick does not wake it. Its
        // scripts get Awake and OnEnable only when something turns it on afterward.
        bossStage.gameObject.SetActive(false);
        F_Stage stage5 = Add<F_Stage>("stage 5");
        stage5.box = new GameObject("stage 5 BOX");
        // The flag stands at x = 4, where the hero stands, and leads to the boss stage object.
        stage5.flag = MakeFlag("stage 5 flag", 4, hero, rig, bossStage.gameObject);
        BigIndian indian = Add<BigIndian>("Indian", -2);
        indian.speed = 2;
        indian.distX = -3;
        indian.isFacingLeft = true;
        indian.rb = With<Rigidbody2D>(indian);
        indian.rb.gravityScale = 0;
        indian.anim = With<Animator>(indian);
        indian.circcol = With<BoxCollider2D>(indian);
        indian.flagscr = stage5.flag;
        // The BOX lists only the Indian, so restarting stage 5 brings back just that object.
        stage5.box.AddComponent<Box>().all_objects = new[] { indian.gameObject };

        // The boss stage: Ah Puch with his meteors and skulls, the twin, the flag and the dialog.
        F_Stop_Trigger trigger6 = Add<F_Stop_Trigger>("stop trigger 6", 10);
        F_Stop_Trigger trigger7 = Add<F_Stop_Trigger>("stop trigger 7", 16);
        // Both triggers share the hero, the rig and the boss stage. Only trigger 6 is given a
        // previous stage and BOX, below.
        foreach (F_Stop_Trigger trigger in new[] { trigger6, trigger7 })
        {
            trigger.ggmove = hero;
            trigger.camscript = rig;
            trigger.stage6 = bossStage;
        }
        trigger6.stageOFSTOPTRIG = 6;
        trigger6.previousStage = stage5.gameObject;
        trigger6.previousBOX = stage5.box;
        trigger7.stageOFSTOPTRIG = 7;

        AhPuch boss = Add<AhPuch>("Ah Puch", 20);
        // Ah Puch is off too, and the shown code here never turns him on; the printed step reports
        // whether he is active once trigger 6 fires.
        boss.gameObject.SetActive(false);
        boss.anim = With<Animator>(boss);
        boss.ggmove = hero;
        boss.gg = hero.gameObject;
        boss.timerAttack = 1;
        boss.staffPS = With<ParticleSystem>(boss);
        boss.scullPS = Add<ParticleSystem>("skull particles");
        boss.sor = With<AudioSource>(boss);
        boss.hit = Clip("boss hit");
        boss.death = Clip("boss death");
        boss.ahrocksp = Add<AhRockSpawn>("meteors");
        // Four meteors stand at x = 11, 13, 15 and 17, each tagged "rock", with its fields spr1 to
        // spr13 filled by reflection.
        AhRock[] rocks = Enumerable.Range(0, 4).Select(i =>
        {
            AhRock rock = Add<AhRock>("meteor " + i, 11 + 2 * i);
            rock.gameObject.tag = "rock";
            rock.spren = With<SpriteRenderer>(rock);
            foreach (int n in Enumerable.Range(1, 13))
                typeof(AhRock).GetField("spr" + n).SetValue(rock, new Sprite { name = "meteor sprite " + n });
            rock.ps = With<ParticleSystem>(rock);
            rock.ps2 = Add<ParticleSystem>("meteor sparks " + i);
            rock.boxcol = With<CircleCollider2D>(rock);
            rock.rb = With<Rigidbody2D>(rock);
            return rock;
        }).ToArray();
        boss.ahrocksp.all_objects = rocks.Select(rock => rock.gameObject).ToArray();
        boss.ahscullsp = Add<AhScullSpawn>("skulls");
        boss.ahscullsp.spawnpoint = new GameObject("skull spawn point").transform;
        boss.ahscullsp.spawnpoint.position = new Vector3(18, 3, 0);
        // Five skulls start at the origin, each aimed at the hero's object, with a 1.5 timer, a
        // start force of 200 and a force of 10.
        boss.ahscullsp.all_objects = Enumerable.Range(0, 5).Select(i =>
        {
            AhScull scull = Add<AhScull>("skull " + i);
            scull.psExp = With<ParticleSystem>(scull);
            scull.psFire = Add<ParticleSystem>("skull fire " + i);
            scull.rb = With<Rigidbody2D>(scull);
            scull.circcol = With<CircleCollider2D>(scull);
            scull.timer = 1.5f;
            scull.startForce = 200;
            scull.force = 10;
            scull.spear = new GameObject("spear " + i);
            scull.player = hero.gameObject;
            scull.spren = With<SpriteRenderer>(scull);
            scull.sor = With<AudioSource>(scull);
            scull.clip1 = Clip("skull fly");
            scull.clip2 = Clip("skull burst");
            return scull.gameObject;
        }).ToArray();
        boss.tw = Add<Twin>("twin", 22);
        boss.tw.anim = With<Animator>(boss.tw);
        boss.flag = MakeFlag("boss flag", 10.5f, hero, rig, null);
        bossStage.boss = boss;
        bossStage.flag = boss.flag;
        bossStage.box = new GameObject("boss stage BOX");
        bossStage.box.AddComponent<Box>().all_objects = new[] { boss.gameObject };
        bossStage.speech = Add<Text>("speech");
        // The two lines are shown in order by NewDialog, one per call; a third call would index
        // past the array.
        bossStage.speeches = new[] { "(speech line 1)", "(speech line 2)" };

        Func<string> heroState = () => $"hero at {hero.transform.position}, velocity {hero.rb.velocity}, notfree {hero.notfree}, movin {hero.movin}, goright {hero.goright}";
        Func<Flag, string> flagState = f => $"enemies {f.curenemies} (label {f.enemiesLabel.text}), coins {f.curcoins} (label {f.coinsLabel.text}), ready {f.ready}, sign {f.uiFlag.activeSelf}";

        // The first Tick loads the scene: every active object gets Awake, then OnEnable, then
        // Start, before the first FixedUpdate.
        Engine.Tick();
        Say($"1. Loaded: music {aud.music.clip.name}, playing {aud.music.isPlaying}; Indian at {indian.transform.position}");
        // Four rounds of 50 frames are 4 s of patrol at 0.02 s a frame, with the Indian's position
        // printed after each second.
        for (int i = 0; i < 4; i++)
        {
            Engine.Tick(50);
            Say($"   Indian patrols: at {indian.transform.position}, facing left {indian.isFacingLeft}");
        }

        // The stub detects no overlaps, so the kick's position and tag are set by hand and it is
        // delivered straight to the Indian as a trigger message.
        Collider2D hit3 = Add<BoxCollider2D>("hero's kick", indian.transform.position.x - 0.5f);
        hit3.gameObject.tag = "hit3";
        indian.gameObject.SendMessage("OnTriggerEnter2D", hit3);
        Engine.Tick();
        Say($"2. hit3 on the Indian: dead {indian.dead}, sounds {string.Join(", ", aud.enemy.oneShots.Select(c => c.name))}; stage 5 flag: {flagState(stage5.flag)}");
        // 110 frames are 2.2 s, just past the 2 s after which the printed step checks whether the
        // Indian is active.
        Engine.Tick(110);
        Say($"   after 2 s the Indian is active: {indian.gameObject.activeSelf}");

        stage5.flag.gameObject.SendMessage("OnTriggerEnter2D", heroBody);
        Say($"3. Hero enters the flag: {heroState()}; boss stage on {bossStage.gameObject.activeSelf}; camera follows {rig.cat}");
        // This loop waits until the hero reaches x = 10. It ends only if entering the flag left
        // the hero moving right; otherwise it never stops.
        while (hero.transform.position.x < trigger6.transform.position.x)
            Engine.Tick();
        trigger6.gameObject.SendMessage("OnTriggerStay2D", heroBody);
        Engine.Tick();
        Say($"   At stop trigger 6: stage 5 on {stage5.gameObject.activeSelf}, its BOX on {stage5.box.activeSelf}; music {aud.music.clip.name}, looping {aud.music.loop}; Ah Puch on {boss.gameObject.activeSelf}, state {boss.state}, hp {boss.hp}");
        Say($"   {heroState()}; camera rig at {rig.transform.position}");

        Say("4. The fight:");
        // 250 frames are 5 s of fight. Each frame stands in for the physics contacts and animation
        // events the stub does not produce.
        for (int frame = 0; frame < 250; frame++)
        {
            Engine.Tick();
            // An active meteor whose rigidbody is not kinematic and has fallen to y ≤ 0 gets the
            // ground as its collision partner, once per frame while this holds.
            foreach (AhRock rock in rocks)
                if (rock.gameObject.activeSelf && rock.transform.position.y <= 0 && !rock.rb.isKinematic)
                    rock.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(ground));
            // Reading and then clearing lastPlayed handles each Play call once; a later frame sees
            // a state again only if it is played again.
            string attack = boss.anim.lastPlayed;
            boss.anim.lastPlayed = null;
            if (attack == "AhStaffAttack")
            {
                // PreStaffAttack goes ahead of StaffAttack, the order the animation's events are
                // delivered in here.
                boss.gameObject.SendMessage("PreStaffAttack");
                boss.gameObject.SendMessage("StaffAttack");
                Say($"   {attack}: meteors active {boss.ahrocksp.all_objects.Count(r => r.activeSelf)}, heights {string.Join(", ", boss.ahrocksp.all_objects.Select(r => r.transform.position.y.ToString("0.0")))}");
            }
            else if (attack == "AhScullAttack")
            {
                boss.gameObject.SendMessage("ScullAttack");
                Say($"   {attack}: skulls active {boss.ahscullsp.all_objects.Count(s => s.activeSelf)}, skull particles {boss.scullPS.isPlaying}");
            }
        }
        Say($"   meteors burst on the ground: {aud.other.oneShots.Count(c => c.name == "expmeteor")}; camera at {cam.transform.position}");

        Collider2D hit2 = Add<BoxCollider2D>("hero's staff", boss.transform.position.x - 1);
        hit2.gameObject.tag = "hit2";
        // Three staff hits, each followed by SetDamageble and 10 frames (0.2 s). Last() throws if
        // the boss's source has played no one-shot by then.
        for (int i = 0; i < 3; i++)
        {
            boss.gameObject.SendMessage("OnTriggerEnter2D", hit2);
            Say($"{(i == 0 ? "5." : "  ")} hit2 on Ah Puch: hp {boss.hp}, state {boss.state}, animation {boss.anim.lastPlayed ?? "-"}, sound {boss.sor.oneShots.Last().name}");
            boss.gameObject.SendMessage("SetDamageble");
            Engine.Tick(10);
        }
        Steamworks.SteamUserStats.GetAchievement("Ah", out bool achieved);
        Say($"   music {aud.music.clip.name}, looping {aud.music.loop}; twin free {boss.tw.anim.GetBool("free")}; achievement Ah stored {achieved}; boss flag: {flagState(boss.flag)}");

        boss.flag.gameObject.SendMessage("OnTriggerEnter2D", heroBody);
        Say($"6. Hero enters the boss flag: {heroState()}");
        // As at trigger 6, this waits for the hero to reach x = 16, which needs it to be moving
        // right after entering the boss flag.
        while (hero.transform.position.x < trigger7.transform.position.x)
            Engine.Tick();
        trigger7.gameObject.SendMessage("OnTriggerStay2D", heroBody);
        Engine.Tick();
        Say($"   At stop trigger 7: speech \"{bossStage.speech.text}\" with {aud.gg.oneShots.Last().name}; camera shifts ({rig.xshift}, {rig.yshift}); hero scale x {hero.transform.localScale.x}");
        Say($"   {heroState()}");
    }
}

/*
 * Checks the audio hub Aud against hubs built by Scene.Aud, in which every clip field holds a clip
 * named after that field, so each assertion can compare clip names. Every test starts a fresh
 * scene with Engine.NewScene and builds the hub. Anything the hub sets up on its first frame is
 * checked only after at least one Engine.Tick. The music tests write the saved "curlevel"
 * preference before that tick. Sound effects are read back from the oneShots list that each
 * AudioSource records, where the last entry is the clip just played.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

public class AudTests
{
    /// <summary>
    /// Levels 0 and 5 pick the flowers and lava tracks. The level is written before the first tick,
    /// and that tick is where the test expects the track to have been chosen and started.
    /// </summary>
    [Theory]
    [InlineData(0, "flowers")]
    [InlineData(5, "lava")]
    public void LevelMusicFollowsTheSavedLevel(int level, string clip)
    {
        Engine.NewScene();
        PlayerPrefs.SetInt("curlevel", level);
        Aud aud = Scene.Aud();
        Engine.Tick();
        Assert.Equal(clip, aud.music.clip.name);
        Assert.True(aud.music.isPlaying);
    }

    /// <summary>
    /// Level 6 has no track of its own, so the music source keeps a null clip and stays silent.
    /// </summary>
    [Fact]
    public void AnotherLevelLeavesTheMusicAlone()
    {
        Engine.NewScene();
        PlayerPrefs.SetInt("curlevel", 6);
        Aud aud = Scene.Aud();
        Engine.Tick();
        Assert.Null(aud.music.clip);
        Assert.False(aud.music.isPlaying);
    }

    /// <summary>
    /// The boss music is reached through the boss stage's Restart. Lowering the volume between two
    /// identical calls is the marker: 0.5 surviving the second call shows that call left the
    /// playing track as it was. The first switch to win, by contrast, brings the volume back to 1.
    /// </summary>
    [Fact]
    public void BossAndVictoryMusicLoopWithoutRestartingAndWinPlaysOnce()
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        C_Stage_Boss stage = Scene.Make<C_Stage_Boss>();
        stage.box = new GameObject("BOX");
        stage.flag = Scene.Flag(Scene.Hero(), 1, 0);
        Engine.Tick();

        stage.Restart();
        Assert.Equal("boss", aud.music.clip.name);
        Assert.True(aud.music.loop);
        aud.music.volume = 0.5f;
        stage.Restart();
        Assert.Equal(0.5f, aud.music.volume);

        Aud.ToVictoryMusic();
        Assert.Equal("win", aud.music.clip.name);
        Assert.True(aud.music.loop);
        Assert.Equal(1f, aud.music.volume);
        aud.music.volume = 0.5f;
        Aud.ToVictoryMusic();
        Assert.Equal(0.5f, aud.music.volume);

        // Win plays once: loop goes off and the volume returns to 1.
        Aud.Win();
        Assert.Equal(1f, aud.music.volume);
        Assert.False(aud.music.loop);
    }

    [Fact]
    public void EachSoundPlaysItsClipOnItsSource()
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        Engine.Tick();
        AudioSource gg = aud.gg, enemy = aud.enemy, other = aud.other;
        // Each row holds the sound to play, the source it must use and its clip name. Sounds that
        // take a number are wrapped in lambdas with the argument 1. Hero sounds use gg, the enemy
        // hit uses enemy, and everything else uses other.
        var sounds = new (Action play, AudioSource source, string clip)[]
        {
            (Aud.Jump, gg, "jump"), (Aud.JumpDown, gg, "jumpDown"), (Aud.Slide, gg, "slide"), (Aud.DeathFall, gg, "deathfall"),
            (Aud.FlagReady, gg, "readyflag"), (Aud.FlagEnter, gg, "enterflag"), (Aud.EnemyDamage, enemy, "enemyhitted"),
            (Aud.GetCoin, other, "getcoin"), (Aud.GetPoison, other, "getpoison"), (Aud.GetGear, other, "getgear"),
            (Aud.Appear, other, "appear"), (Aud.Wind, other, "wind"), (Aud.Stone, other, "stonecollis"),
            (Aud.MeteorInst, other, "instmeteor"), (Aud.MeteorExp, other, "expmeteor"), (Aud.Drotik, other, "drotic"),
            (Aud.EndPlatformFalling, other, "endplatform"), (() => Aud.FallPlatform(1), other, "fallingplatform"),
            (() => Aud.RockCollis(1), other, "rockCollis"), (() => Aud.OtrivRock(1), other, "otrivRock"),
            (() => Aud.BigMeteoCollis(1), other, "bigMeteoCollis"), (() => Aud.Pshshshs(1), other, "pshshsh"),
            (() => Aud.Jumper(1), other, "jumper"), (() => Aud.TeleportInst2Stage(1), other, "teleportInst"),
            (() => Aud.SpearStuckInTree(1), other, "spearStuck"), (() => Aud.RockSwish(1), other, "swish"),
        };
        foreach (var (play, source, clip) in sounds)
        {
            play();
            Assert.Equal(clip, source.oneShots.Last().name);
        }
        // FlagReady plays a second clip, flagsparcles, on the other source. The table has already
        // checked its readyflag on gg.
        Aud.FlagReady();
        Assert.Equal("flagsparcles", other.oneShots.Last().name);
    }

    [Fact]
    public void RandomSoundsPickAmongAllTheirClips()
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        Engine.Tick();
        // Seeding makes the 300 draws per sound repeatable, so the coverage check below gives the
        // same result on every run.
        Random.InitState(3);
        var picks = new (Action play, AudioSource source, string clip, int count)[]
        {
            (Aud.Death, aud.gg, "death", 10), (Aud.Damage, aud.gg, "damage", 8), (Aud.Hit, aud.gg, "hit", 2),
            (Aud.SmallDeath, aud.enemy, "smalldeath", 6), (Aud.BigDeath, aud.enemy, "bigdeath", 9), (() => Aud.Roots(1), aud.other, "root", 3),
        };
        foreach (var (play, source, clip, count) in picks)
        {
            source.oneShots.Clear();
            for (int i = 0; i < 300; i++)
                play();
            // The expected set is clip1 through clipN; for example, hit with count 2 gives hit1
            // and hit2. Sorting both sides makes the comparison ignore order. Exactly N distinct
            // names means every variant was drawn and none outside that range.
            Assert.Equal(Enumerable.Range(1, count).Select(n => clip + n).OrderBy(n => n),
                source.oneShots.Select(c => c.name).Distinct().OrderBy(n => n));
        }
    }

    [Fact]
    public void AppearPlaysNothingWithoutItsClip()
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        // The clip is removed before the first tick, so Appear is expected to record no one-shot
        // at all.
        aud.appear = null;
        Engine.Tick();
        Aud.Appear();
        Assert.Empty(aud.other.oneShots);
    }
}

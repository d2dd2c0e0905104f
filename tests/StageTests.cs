/*
 * Covers the Flag that closes a stage and the stop triggers that bring in the next one. The flag
 * shows its remaining coins and enemies on two labels and becomes ready only when both reach zero.
 * When a living hero tagged Player then touches it, it sends the hero walking into the next stage,
 * and Restart puts every count and effect back. The B, C, E and F stop triggers are driven by
 * reflection over their stageN fields, so one theory covers every case. Contacts arrive through
 * SendMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests
{
    [Fact]
    public void FlagCountsDownThenSendsTheHeroToTheNextStage()
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        GGMovement hero = Scene.Hero();
        Flag flag = Scene.Flag(hero, 1, 1);
        // The entered flag is expected to set hero.goright to 1, the same value as ggGo.
        flag.ggGo = 1;
        flag.nextStage = new GameObject("next stage");
        flag.nextStage.SetActive(false);
        Engine.Tick();
        Assert.False(flag.uiFlag.activeSelf);
        Assert.Equal(("1", "1"), (flag.coinsLabel.text, flag.enemiesLabel.text));

        // Collecting the coin alone does not make the flag ready while an enemy remains. Removing
        // the enemy then brings both counts to zero, shows the sign and plays readyflag on gg.
        flag.MinusCoin();
        Assert.Equal("0", flag.coinsLabel.text);
        Assert.True(flag.coinParticles.activeSelf);
        Assert.False(flag.ready);
        flag.MinusEnemy();
        Assert.Equal("0", flag.enemiesLabel.text);
        Assert.True(flag.enemyParticles.activeSelf);
        Assert.True(flag.ready);
        Assert.True(flag.uiFlag.activeSelf);
        Assert.Equal("readyflag", aud.gg.oneShots.Last().name);

        // Entering the flag plays enterflag, starts its particles and clear animation, hides the
        // hints and sign, sets the hero walking, shows the next stage and switches the camera's
        // cat flag on. Ten frames then carry the hero to the right.
        flag.gameObject.SendMessage("OnTriggerEnter2D", Scene.Contact("Player"));
        Assert.Equal("enterflag", aud.gg.oneShots.Last().name);
        Assert.True(flag.particles.activeSelf);
        Assert.True(flag.anim.GetBool("clear"));
        Assert.False(flag.enemyParticles.activeSelf || flag.coinParticles.activeSelf || flag.uiFlag.activeSelf);
        Assert.True(hero.notfree && hero.movin);
        Assert.Equal(1, hero.goright);
        Assert.True(flag.nextStage.activeSelf);
        Assert.True(flag.camscr.cat);
        Engine.Tick(10);
        Assert.True(hero.transform.position.x > 0);

        // Restart brings the counts back to 1 and 1 and clears every effect.
        flag.Restart();
        Assert.False(flag.ready || flag.particles.activeSelf || flag.uiFlag.activeSelf || flag.anim.GetBool("clear"));
        Assert.False(flag.coinParticles.activeSelf || flag.enemyParticles.activeSelf);
        Assert.Equal((1, 1, "1", "1"), (flag.curcoins, flag.curenemies, flag.coinsLabel.text, flag.enemiesLabel.text));
    }

    [Fact]
    public void FlagIsNotEnteredWhileNotReadyByAnotherTagOrByADeadHero()
    {
        Engine.NewScene();
        Scene.Aud();
        GGMovement hero = Scene.Hero();
        Flag flag = Scene.Flag(hero, 1, 1);
        Engine.Tick();

        // The enemy is removed first, so the flag is not ready and the Player contact is ignored.
        // After the coin the flag is ready, yet a hit2 contact and then a dead hero are both
        // ignored.
        flag.MinusEnemy();
        Assert.False(flag.ready);
        flag.gameObject.SendMessage("OnTriggerEnter2D", Scene.Contact("Player"));
        Assert.False(hero.movin);
        flag.MinusCoin();
        Assert.True(flag.ready);
        flag.gameObject.SendMessage("OnTriggerEnter2D", Scene.Contact("hit2"));
        Assert.False(hero.movin);
        hero.dead = true;
        flag.gameObject.SendMessage("OnTriggerEnter2D", Scene.Contact("Player"));
        Assert.False(hero.movin);
    }

    /// <summary>Every case of every stop trigger; the boss stages are B 8 and C, E, F 6.</summary>
    public static IEnumerable<object[]> StopCases() =>
        Enumerable.Range(2, 7).Select(n => new object[] { typeof(B_StopTrigger), n, n == 8 })
            .Concat(new[] { typeof(C_Stop_Trigger), typeof(E_Stop_Trigger), typeof(F_Stop_Trigger) }
                .SelectMany(kind => Enumerable.Range(2, 5).Select(n => new object[] { kind, n, n == 6 })));

    [Theory]
    [MemberData(nameof(StopCases))]
    public void StopTriggerSwapsInTheNextStageAndStopsTheWalkingHero(Type kind, int n, bool boss)
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        GGMovement hero = Scene.Hero();
        MonoBehaviour trigger = Scene.Make(kind);
        Stage stage = (Stage)Scene.Make(kind.GetField("stage" + n).FieldType);
        GameObject enemy = new GameObject("enemy");
        stage.box = new GameObject("BOX");
        stage.box.AddComponent<Box>().all_objects = new[] { enemy };
        stage.flag = Scene.Flag(hero, 1, 0);
        if (stage is F_Stage_Boss lava)
        {
            lava.boss = Scene.Make<AhPuch>();
            lava.boss.gameObject.SetActive(false);
        }
        GameObject previous = new GameObject("previous stage"), previousBox = new GameObject("previous BOX");
        kind.GetField("stage" + n).SetValue(trigger, stage);
        kind.GetField("ggmove").SetValue(trigger, hero);
        kind.GetField("stageOFSTOPTRIG").SetValue(trigger, n);
        kind.GetField("previousStage").SetValue(trigger, previous);
        kind.GetField("previousBOX").SetValue(trigger, previousBox);
        Engine.Tick();
        // The enemy is hidden and counted off before the trigger fires, so the test can check that
        // the trigger brings the enemy back and resets the count to 1.
        enemy.SetActive(false);
        stage.flag.MinusEnemy();

        // A Player contact while the hero is not walking changes nothing. A hit2 contact while he
        // walks also changes nothing: the previous stage stays up and the hero keeps moving.
        trigger.gameObject.SendMessage("OnTriggerStay2D", Scene.Contact("Player"));
        hero.notfree = hero.movin = true;
        hero.goright = 1;
        trigger.gameObject.SendMessage("OnTriggerStay2D", Scene.Contact("hit2"));
        Assert.True(previous.activeSelf);
        Assert.True(hero.movin);

        // A Player contact while the hero walks hides the previous stage and its BOX, restores the
        // enemies and stops the hero with goright 0. Only the boss cases leave him notfree. Boss
        // music is expected exactly when the stage is a BossStage, and the lava fight also sets
        // the boss's state to 1.
        trigger.gameObject.SendMessage("OnTriggerStay2D", Scene.Contact("Player"));
        Assert.False(previous.activeSelf || previousBox.activeSelf);
        Assert.True(enemy.activeSelf);
        Assert.Equal(1, stage.flag.curenemies);
        Assert.False(hero.movin);
        Assert.Equal(0, hero.goright);
        Assert.Equal(boss, hero.notfree);
        Assert.Equal(stage is BossStage, aud.music.clip == aud.boss);
        if (stage is F_Stage_Boss fight)
            Assert.Equal(1, fight.boss.state);
    }

    [Fact]
    public void CaseSevenShowsTheNextSpeechLine()
    {
        Engine.NewScene();
        Aud aud = Scene.Aud();
        GGMovement hero = Scene.Hero();
        E_Stop_Trigger e = Scene.Make<E_Stop_Trigger>();
        F_Stop_Trigger f = Scene.Make<F_Stop_Trigger>();
        e.stage6 = Scene.Make<E_Stage_Boss>();
        f.stage6 = Scene.Make<F_Stage_Boss>();
        foreach (BossStage stage in new BossStage[] { e.stage6, f.stage6 })
        {
            stage.speech = Scene.Make<Text>();
            stage.speeches = Enumerable.Range(0, 7).Select(i => "line " + i).ToArray();
        }
        e.ggmove = f.ggmove = hero;
        e.stageOFSTOPTRIG = f.stageOFSTOPTRIG = 7;
        f.camscript = Scene.Make<Camera2DFollow>();
        Engine.Tick();

        hero.notfree = hero.movin = true;
        hero.goright = 1;
        e.gameObject.SendMessage("OnTriggerStay2D", Scene.Contact("Player"));
        Assert.Equal("line 5", e.stage6.speech.text);
        Assert.Equal(6, e.stage6.numofSpeech);
        Assert.Equal("blabla", aud.gg.oneShots.Last().name);
        Assert.False(hero.movin);
        Assert.Equal(0, hero.goright);

        hero.movin = true;
        f.gameObject.SendMessage("OnTriggerStay2D", Scene.Contact("Player"));
        Assert.Equal("line 0", f.stage6.speech.text);
        Assert.Equal(2, aud.gg.oneShots.Count(c => c.name == "blabla"));
        Assert.Equal((-6f, 5f), (f.camscript.xshift, f.camscript.yshift));
        Assert.Equal(-1, hero.transform.localScale.x);
        Assert.False(hero.movin);
    }
}

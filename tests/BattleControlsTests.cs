/*
 * Exercises the battle scene's controls from start to finish: pausing and resuming, quitting from
 * pause or game over, throwing items, using health and mana items, skill cooldowns, the game-over
 * coin-doubling video and the interstitial interval. Each test opens a battle with Play.Battle and
 * drives it with text commands passed to Play.Run. It then checks Time.timeScale, panel
 * visibility, component fields and the "[ad]" and "[sound]" lines that collect in Play.Output. The
 * singletons PlayerController.Instance, DataScript and AdmobManager.Instance carry state from one
 * command to the next, so each assertion depends on what the earlier commands left behind.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BattleControlsTests
{
    [Fact]
    public void PauseByButtonOrEscapeStopsTimeAndShowsThePanelAndTheBanner()
    {
        Play.Battle();
        // The banner must be absent before the pause, so the later Contains check proves that
        // pausing shows it rather than the battle start.
        Assert.DoesNotContain("[ad] banner shows", Play.Output.ToString());
        Play.Run("click Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Play.Shown("PausePanel"));
        Assert.Contains("[ad] banner shows", Play.Output.ToString());
        Play.Run("click Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Play.Shown("PausePanel"));
        // Only the most recent "[ad]" line is checked because Play.Output accumulates: the earlier
        // "banner shows" line is still there, so a plain Contains could not prove the banner was
        // hidden.
        Assert.EndsWith("[ad] banner hides", Play.Output.ToString().Split('\n').Last(l => l.StartsWith("[ad]")).Trim());

        // Escape opens and closes the same pause panel, so two presses must bring the game back to
        // the unpaused state.
        Play.Run("key Escape");
        Assert.True(Play.Shown("PausePanel"));
        Play.Run("key Escape");
        Assert.False(Play.Shown("PausePanel"));
        // The short wait lets the scene load before loadedLevel is read; index 0 is the menu scene
        // in these tests.
        Play.Run("key Escape", "click PauseQuit", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void EscapeOnGameOverQuitsToTheMenu()
    {
        Play.Battle();
        while (!Play.Shown("GameOverPanel")) Play.Run("wait 0.5");
        Play.Run("key Escape", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ThrowTurnsTheFighterAndStrikesTheFirstEnemyUntilNoItemsAreLeft()
    {
        Play.Battle();
        // Turning drops off keeps kills from adding throw items, so the counts below follow only
        // from the throws.
        Play.Drops("none");
        Play.Run("wait 3");
        Transform fighter = PlayerController.Instance.transform;
        // Picks the left-hand enemy nearest the fighter: of the enemies with a smaller x, the one
        // with the largest x. For example, with the fighter at 0 and enemies at -5, -2 and 3, the
        // enemy at -2 is chosen.
        EnemyScript left = UnityEngine.Object.FindObjectsOfType<EnemyScript>().Where(e => e.transform.position.x < fighter.position.x).OrderByDescending(e => e.transform.position.x).First();
        Play.Run("click ThrowLeft", "wait 0.2");
        Assert.Equal("left", PlayerController.Instance.currentDirection);
        // The battle starts with 5 throw items, so one throw leaves 4, and the Items label must
        // show the same value.
        Assert.Equal(4, DataScript.item);
        Assert.Equal("4", Play.Text("Items"));
        Play.Run("wait 0.5");
        Assert.True(left.isDie);

        // Each throw is preceded by a 1.1 second wait so that it is not blocked by the previous
        // one; four more throws use up the remaining 4 items.
        for (int i = 0; i < 4; i++) Play.Run("wait 1.1", "click ThrowRight");
        Play.Run("wait 0.2");
        Assert.Equal(0, DataScript.item);
        // Clearing the builder behind the StringWriter lets the next Contains see only the output
        // from the throw made with no items left.
        Play.Output.GetStringBuilder().Clear();
        // With no items the throw only plays the click sound: no Throw animation runs and no
        // ThrowItem object exists afterwards.
        Play.Run("wait 1.1", "click ThrowRight");
        Assert.Contains("[sound] click_tach", Play.Output.ToString());
        Assert.False(PlayerController.Instance.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Throw"));
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<ThrowItem>());
    }

    [Fact]
    public void HealthItemsHealUpToTheMaximumAndManaReadiesEverySkillButton()
    {
        Play.Battle();
        PlayerController fighter = PlayerController.Instance;
        Play.Run("click UseHealth");
        Assert.Equal("1", Play.Text("HealthCount"));
        while (fighter.currentHealth == fighter.maxHealth) Play.Run("wait 0.1");
        Play.Run("click UseHealth");
        // The second item brings health back to exactly maxHealth, so healing does not go past the
        // cap.
        Assert.Equal(fighter.maxHealth, fighter.currentHealth);
        Assert.Equal("0", Play.Text("HealthCount"));

        // The centre skill is not ready at the start, so the later true assertion proves that the
        // mana item readied it.
        Assert.False(GameObject.Find("SkillCenter").GetComponent<SkillCenterButton>().canUseSkill);
        Play.Run("click UseMana");
        Assert.Equal("0", Play.Text("ManaCount"));
        foreach (string name in new[] { "Skill1Left", "Skill1Right", "Skill2Left", "Skill2Right" })
            Assert.True(GameObject.Find(name).GetComponent<Skill1Button>()?.canUseSkill ?? GameObject.Find(name).GetComponent<Skill2Button>().canUseSkill);
        Assert.True(GameObject.Find("SkillCenter").GetComponent<SkillCenterButton>().canUseSkill);
    }

    [Fact]
    public void SkillsWaitForTheirCooldownLockBothSidesAndReturnTheFighterToIdle()
    {
        Play.Battle();
        Animator animator = PlayerController.Instance.GetComponent<Animator>();
        var right = GameObject.Find("Skill1Right").GetComponent<Skill1Button>();
        var left = GameObject.Find("Skill1Left").GetComponent<Skill1Button>();
        Play.Run("click Skill1Right");
        // A click right after the battle starts does not start Skill1, because the button is still
        // cooling down.
        Assert.False(animator.GetCurrentAnimatorStateInfo(0).IsName("Skill1"));

        Play.FightUntil(() => right.canUseSkill, 10);
        Play.Run("wait 0.5", "click Skill1Right");
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Skill1"));
        // Using Skill1 on the right also locks the left Skill1 button.
        Assert.False(left.canUseSkill);
        Assert.False(right.canUseSkill);
        Play.Run("wait 1.1");
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
        Assert.False(PlayerController.Instance.isUsingSkill);
        // After the skill ends, the left button's coolTime has started counting below coolTimeMax,
        // and the button stays unusable until the cooldown finishes.
        Assert.True(left.coolTime < left.coolTimeMax);
        Assert.False(left.canUseSkill);
        Play.FightUntil(() => left.canUseSkill, 10);
        Assert.True(left.canUseSkill);

        var skill2 = GameObject.Find("Skill2Left").GetComponent<Skill2Button>();
        Play.FightUntil(() => skill2.canUseSkill, 10);
        Play.Run("wait 0.5", "click Skill2Left", "wait 1.1");
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
        // Using Skill2 on the left also locks the right Skill2 button.
        Assert.False(GameObject.Find("Skill2Right").GetComponent<Skill2Button>().canUseSkill);
        var center = GameObject.Find("SkillCenter").GetComponent<SkillCenterButton>();
        Play.FightUntil(() => center.canUseSkill, 15);
        Play.Run("wait 0.5", "click SkillCenter");
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("SkillCenter"));
        Play.Run("wait 1.5");
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
        Assert.False(center.canUseSkill);
    }

    [Fact]
    public void TheGameOverVideoDoublesTheBattlesCoins()
    {
        Play.Battle();
        // Adds 20 coins as a kill would, so the video should double them to 40.
        GameController.Instance.AddCoinWhenKillEnemy(20);
        while (!Play.Shown("GameOverPanel")) Play.Run("wait 0.5");
        Play.Run("click DoubleCoins", "click VideoYes");
        Assert.Equal(40, GameController.Instance.currentCoin);
        Play.Run("click Quit", "wait 0.1");
        // The battle's save starts at 6000 coins, so quitting banks the doubled 40: 6000 + 40 =
        // 6040.
        Assert.Equal(6040, DataScript.coin);
    }

    [Fact]
    public void AnInterstitialShowsAtMostEveryThirtySeconds()
    {
        Play.Battle();
        // Quitting right after the battle starts shows no interstitial, because the interval has
        // not yet run out.
        Play.Run("click Pause", "click PauseQuit", "wait 0.1");
        Assert.DoesNotContain("[ad] interstitial shows", Play.Output.ToString());

        // lastTime is a private instance field, so reflection sets it 31 seconds in the past to
        // make the interval look expired without waiting.
        FieldInfo lastTime = typeof(AdmobManager).GetField("lastTime", BindingFlags.Instance | BindingFlags.NonPublic);
        lastTime.SetValue(AdmobManager.Instance, DateTime.UtcNow.AddSeconds(-31));
        Play.Run("click Play", "wait 0.1", "click Pause", "click PauseQuit", "wait 0.1");
        // Exactly one interstitial line appears in the whole output: the one this quit just
        // showed.
        Assert.Single(Play.Output.ToString().Split('\n'), l => l.StartsWith("[ad] interstitial shows"));
        Play.Run("click Play", "wait 0.1", "click Pause", "click PauseQuit", "wait 0.1");
        // A second quit straight afterwards still leaves a single line, because showing the ad
        // restarted the interval.
        Assert.Single(Play.Output.ToString().Split('\n'), l => l.StartsWith("[ad] interstitial shows"));
    }
}

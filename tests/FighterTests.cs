/*
 * Runs each of the 22 fighters through its strike, throw and skills, checking that each action
 * starts, hits, sounds and returns to idle. Battle(id) unlocks and selects the fighter through
 * PlayerPrefs, restarts, seeds Random, starts the battle and disables the spawner so that only
 * enemies placed by EnemyAhead appear. ReadySkills calls BuffMana on every skill button, so each
 * skill can be tried without waiting for its cooldown. Every loop pass calls Battle again, and the
 * failure messages name the fighter and button.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FighterTests
{
    /// <summary>A battle with fighter id, unlocked and chosen in the menu; no enemies come by themselves.</summary>
    static PlayerController Battle(int id)
    {
        Play.Launch();
        // A value of 1 under the fighter's id key marks it as unlocked, and currentId selects it;
        // Restart makes the menu read both.
        PlayerPrefs.SetInt(id.ToString(), 1);
        PlayerPrefs.SetInt("currentId", id);
        Play.Restart();
        // A fixed seed makes the randomness in each battle repeat from run to run.
        UnityEngine.Random.InitState(3);
        Play.Run("click Play", "wait 0.1");
        Spawner.instance.enabled = false;
        return PlayerController.Instance;
    }

    /// <summary>A soldier that comes from the right, dx in front of the fighter.</summary>
    static EnemyScript EnemyAhead(float dx)
    {
        Transform fighter = PlayerController.Instance.transform;
        // Spawns the first enemy prefab dx units to the right of the fighter at height -1, rotated
        // 180° about y so it faces left toward the fighter.
        GameObject enemy = Object.Instantiate(Spawner.instance.enemies[0], new Vector3(fighter.position.x + dx, -1f, 0f), Quaternion.Euler(0f, 180f, 0f));
        enemy.SendMessage("SetSide", "right");
        return enemy.GetComponent<EnemyScript>();
    }

    /// <summary>
    /// A destroyed Unity object converts to false, so an enemy that has already been removed also
    /// counts as dead.
    /// </summary>
    static bool Dead(EnemyScript enemy) { return !enemy || enemy.isDie; }

    static bool Idle(PlayerController player)
    {
        AnimatorStateInfo state = player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        // A transformed fighter idles in IdleSuper, so both states count as idle.
        return state.IsName("Idle") || state.IsName("IdleSuper");
    }

    [Fact]
    public void EveryFighterStartsABattleStrikesAndThrows()
    {
        for (int id = 0; id < 22; id++)
        {
            PlayerController player = Battle(id);
            Assert.Equal("Fighter" + id, player.transform.root.name);
            EnemyScript enemy = EnemyAhead(2.2f);
            // The tap dashes right into the enemy placed 2.2 units ahead.
            Play.Run("tap 1500 600", "wait 0.6");
            Assert.True(Dead(enemy), "fighter " + id + " strikes");

            float x = player.transform.position.x;
            Play.Run("wait 1", "click ThrowLeft", "wait 0.5");
            Assert.Equal("left", player.currentDirection);
            // A FastMovePlayer dashes more than 1 unit left on ThrowLeft instead of throwing;
            // every other fighter must spend one of its 5 items.
            if (player is FastMovePlayer) Assert.True(player.transform.position.x < x - 1f, "fighter " + id + " dashes instead");
            else Assert.True(DataScript.item == 4, "fighter " + id + " throws");
        }
    }

    /// <summary>
    /// Fighters whose centre skill is not expected to hit; no enemy is placed for them.
    /// </summary>
    static readonly int[] NoStrike = { 3, 8, 13, 15 };

    [Fact]
    public void EveryFightersSkillsPlayThroughHitWhatTheyReachAndReturnToIdle()
    {
        for (int id = 0; id < 22; id++)
        {
            PlayerController player = Battle(id);
            // Fighters 16 to 21 use a different button set, which includes a third skill.
            string[] buttons = id < 16 ? new[] { "Skill1Right", "Skill2Right", "SkillCenter" } : new[] { "Skill1Special", "Skill2Special", "Skill3Right", "CentreSpecial" };
            foreach (string button in buttons)
            {
                // The skills are readied before each button, so a cooldown left by the previous
                // skill cannot block this one.
                ReadySkills();
                bool strikes = button != "SkillCenter" || !NoStrike.Contains(id);
                EnemyScript enemy = strikes ? EnemyAhead(2.2f) : null;
                // The fighter faces right so that the enemy placed to its right is in front of it.
                player.ChangeDirection("right");
                Play.Output.GetStringBuilder().Clear();
                string where = "fighter " + id + " " + button;
                var cooling = GameObject.Find(button).GetComponent<AbstractButtonSkill>();
                Play.Run("click " + button);
                Assert.True(player.isUsingSkill, where + " starts");
                // A button without an AbstractButtonSkill component is accepted; otherwise its
                // coolTime must be above 0 once the skill starts.
                Assert.True(cooling == null || cooling.coolTime > 0, where + " locks its button");
                Play.Run("wait 4");
                Assert.True(Idle(player) && !player.isUsingSkill, where + " ends in Idle");
                Assert.True(Play.Output.ToString().Contains("[sound]"), where + " sounds");
                Assert.DoesNotContain("[exception]", Play.Output.ToString());
                if (strikes) Assert.True(Dead(enemy), where + " hits");
                // The centre skills of fighters 8 and 13 transform the fighter, and their cooldown
                // starts only when the transformation ends, so the check below is skipped for
                // them.
                bool transformed = button == "SkillCenter" && (id == 8 || id == 13);
                if (!transformed && (cooling is Skill1Button || cooling is Skill2Button || cooling is SkillCenterButton || cooling is Skill3Button))
                    Assert.True(cooling.coolTime > 0 && cooling.coolTime < cooling.coolTimeMax, where + " cools down again");
            }
        }
    }

    static void ReadySkills()
    {
        foreach (AbstractButtonSkill skill in Object.FindObjectsOfType<AbstractButtonSkill>()) skill.BuffMana();
    }

    [Fact]
    public void KaioKenAndTheSuperTransformationCountDownAndEnd()
    {
        PlayerController player = Battle(8);
        ReadySkills();
        Play.Run("click SkillCenter", "wait 1.5");
        Assert.True(Play.Shown("KaioKenCounter"));
        // During Kaio-Ken the move speed is 10; after the counter runs out it returns to 8, the
        // aura hides and the centre cooldown begins.
        Assert.Equal(10f, player.moveSpeed);
        Assert.Equal("8", Play.Text("KaioKenTime"));
        Play.Run("wait 9");
        Assert.False(Play.Shown("KaioKenCounter"));
        Assert.False(Play.Shown("Aura"));
        Assert.Equal(8f, player.moveSpeed);
        Assert.True(GameObject.Find("SkillCenter").GetComponent<SkillCenterButton>().isRunningCoolDown);

        player = Battle(13);
        ReadySkills();
        Play.Run("click SkillCenter", "wait 1.5");
        // The super state shows its counter and idles in IdleSuper; after 8 more seconds it ends
        // in Idle and the cooldown runs.
        Assert.True(player.isInSuperState);
        Assert.True(Play.Shown("SuperCounter"));
        Assert.True(player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("IdleSuper"));
        Play.Run("wait 8");
        Assert.False(player.isInSuperState);
        Assert.False(Play.Shown("SuperCounter"));
        Assert.True(Idle(player));
        Assert.True(GameObject.Find("SkillCenter").GetComponent<SkillCenterButton>().isRunningCoolDown);
    }

    [Fact]
    public void LoopingCentreSkillsTurnTheFighterWithTapsUntilTheyEnd()
    {
        foreach (int id in new[] { 1, 2, 6, 11, 12 })
        {
            PlayerController player = Battle(id);
            ReadySkills();
            player.ChangeDirection("right");
            // During a looping centre skill, a tap at x 400 turns the fighter left and one at x
            // 1500 turns it right, and the skill keeps running.
            Play.Run("click SkillCenter", "wait 0.7", "tap 400 600");
            Assert.True("left" == player.currentDirection, "fighter " + id + " turns left");
            Assert.True(player.isUsingSkill);
            Play.Run("wait 0.2", "tap 1500 600");
            Assert.True("right" == player.currentDirection, "fighter " + id + " turns right");
            Play.Run("wait 4");
            Assert.True(Idle(player), "fighter " + id + " ends");
            float x = player.transform.position.x;
            Play.Run("tap 400 600", "wait 0.5");
            // After the skill ends, a left tap dashes more than 1 unit again, showing that taps
            // move the fighter normally once more.
            Assert.True(player.transform.position.x < x - 1f, "fighter " + id + " dashes again");
        }
    }

    [Fact]
    public void SkillsThatSlowTimeGiveItBack()
    {
        // Each entry gives the fighter, the button and the timeScale expected 0.05 seconds after
        // the click.
        foreach (var skill in new[] { new { id = 2, button = "SkillCenter", slow = 0.2f }, new { id = 4, button = "Skill2Right", slow = 0f }, new { id = 3, button = "SkillCenter", slow = 0.2f }, new { id = 16, button = "Skill2Special", slow = 0f } })
        {
            Battle(skill.id);
            ReadySkills();
            Play.Run("click " + skill.button, "wait 0.05");
            Assert.Equal(skill.slow, Time.timeScale);
            Play.Run("wait 4");
            // Four seconds later every one of these skills must have put timeScale back to 1.
            Assert.Equal(1f, Time.timeScale);
        }
    }

    [Fact]
    public void HealingHealsCellExplosionHidesAndShowsAndAutoDefenceFiresItsCentreSkillWhenHit()
    {
        PlayerController player = Battle(15);
        // An enemy 1.2 units ahead is close enough to strike the fighter, which drops health from
        // 4 to 3; the healing centre skill brings it back to 4.
        EnemyAhead(1.2f);
        while (player.currentHealth == player.maxHealth) Play.Run("wait 0.1");
        Assert.Equal(3, player.currentHealth);
        ReadySkills();
        Play.Run("click SkillCenter", "wait 1");
        Assert.Equal(4, player.currentHealth);

        player = Battle(4);
        ReadySkills();
        Play.Run("click SkillCenter", "wait 0.45");
        // Fighter 4's centre skill sets isDie and shows Asura for a while, then brings the fighter
        // back to Idle.
        Assert.True(player.isDie);
        Assert.True(Play.Shown("Asura"));
        Play.Run("wait 1.5");
        Assert.False(player.isDie);
        Assert.False(Play.Shown("Asura"));
        Assert.True(Idle(player));

        player = Battle(3);
        ReadySkills();
        var centre = GameObject.Find("SkillCenter").GetComponent<SkillCenterButton>();
        EnemyAhead(1.2f);
        // With fighter 3 next to an enemy, the test waits up to 15 seconds for a hit to use the
        // centre skill automatically, and the fighter must survive.
        for (int i = 0; i < 150 && centre.canUseSkill; i++) Play.Run("wait 0.1");
        Assert.False(centre.canUseSkill);
        Assert.False(player.isDie);
    }
}

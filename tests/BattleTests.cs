/*
 * Checks the rules of a battle: the start state for the chosen fighter, waves and level progress,
 * strikes and misses, how struck enemies react, item drops, damage and death, game over and
 * replay. Tests start either with Play.Battle or from the menu with Play.Launch, then advance time
 * and input with Play.Run or fight automatically with Play.FightUntil. Enemies() returns the
 * living EnemyScript objects, and Kill() turns changes in the score into a kill count. Several
 * tests disable Spawner.instance and spawn enemy types directly with GenEnemy, so the set of
 * enemies is fixed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    /// <summary>
    /// Killed enemies can still be found in the scene for a while, so the isDie filter keeps only
    /// the living ones.
    /// </summary>
    static EnemyScript[] Enemies() { return Object.FindObjectsOfType<EnemyScript>().Where(e => !e.isDie).ToArray(); }

    [Fact]
    public void TheBattleStartsWithTheChosenFighterItsSkinsAndItsCooldowns()
    {
        Play.Battle();
        // The default battle fighter has no third skill button; the check below shows that fighter
        // 21 does.
        Assert.False(Play.Shown("Skill3Left"));
        Play.Launch();
        // Previous wraps from fighter 0 to fighter 21, Unlock buys it and Play loads the battle;
        // the 2 seconds give the scene time to load and spawn enemies.
        Play.Run("click Previous", "click Unlock", "click Play", "wait 2");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("Fighter21", PlayerController.Instance.name);
        Assert.True(Play.Shown("Skill3Left"));
        Assert.Equal("skill1 left 21", GameObject.Find("Skill1Left").GetComponent<Image>().sprite.name);
        Assert.Equal("head 21", GameObject.Find("FighterIcon").GetComponent<Image>().sprite.name);
        // Each cooldown depends on the fighter id. For id 21 the test expects 5 + 21 % 3 = 5 for
        // Skill1, 8 + 21 % 4 = 9 for Skill2 and 15 + 21 % 5 = 16 for the centre skill.
        Assert.Equal(5 + 21 % 3, GameObject.Find("Skill1Right").GetComponent<Skill1Button>().coolTimeMax);
        Assert.Equal(8 + 21 % 4, GameObject.Find("Skill2Left").GetComponent<Skill2Button>().coolTimeMax);
        Assert.Equal(15 + 21 % 5, GameObject.Find("SkillCenter").GetComponent<SkillCenterButton>().coolTimeMax);
        Assert.NotEmpty(Enemies());
    }

    [Fact]
    public void TheFirstLevelBringsFiveEnemiesFromBothSidesAndEndsWhenAllAreKilled()
    {
        Play.Battle();
        Play.Run("wait 0.6");
        // At 0.6 seconds one enemy is alive; by 3.1 seconds all five enemies of the first level
        // are, coming from both sides.
        Assert.Single(Enemies());
        Play.Run("wait 2.5");
        Assert.Equal(5, Enemies().Length);
        Assert.Contains(Enemies(), e => e.currentSide == "left");
        Assert.Contains(Enemies(), e => e.currentSide == "right");
        Assert.Equal(1, Spawner.instance.GetCurrentLevel());

        // Level 2 must begin once the five enemies are dead, and the score counts one point per
        // kill, so it reads 5.
        Play.FightUntil(() => Spawner.instance.GetCurrentLevel() == 2, 30);
        Assert.Equal(2, Spawner.instance.GetCurrentLevel());
        Assert.Equal(5, DataScript.Instance.currentScore);
    }

    [Fact]
    public void ATapAboveTheBottomFifthOrAnArrowDashesAndStrikesAndAMissShowsTheMissAnimation()
    {
        Play.Battle();
        Transform fighter = PlayerController.Instance.transform;
        // Taps are in screen pixels. The test expects a tap at height 100 to be ignored, so the
        // fighter stays at x 0, while a tap at height 600 dashes it right.
        Play.Run("tap 1500 100", "wait 0.5");
        Assert.Equal(0f, fighter.position.x, 1);
        Play.Run("tap 1500 600", "wait 0.35");
        Assert.True(Play.Shown("Miss"));
        // With no enemy in reach, the dash shows the Miss animation and the fighter stops 3 units
        // to the right.
        Assert.Equal(3f, fighter.position.x, 1);
        Play.Run("wait 0.5");
        // The left arrow dashes the fighter back to x 0, the same way a tap does.
        Play.Run("key LeftArrow", "wait 0.5");
        Assert.Equal(0f, fighter.position.x, 1);

        Play.Run("wait 2");
        EnemyScript enemy = Enemies().OrderBy(e => Mathf.Abs(e.transform.position.x)).First();
        while (Mathf.Abs(enemy.transform.position.x - fighter.position.x) > 4f) Play.Run("wait 0.1");
        Play.Run(enemy.transform.position.x > 0 ? "key RightArrow" : "key LeftArrow", "wait 0.3");
        Assert.True(enemy.isDie);
        // The score equals the number of dead EnemyScript objects, so each kill scores exactly one
        // point.
        Assert.Equal(Object.FindObjectsOfType<EnemyScript>().Count(e => e.isDie), DataScript.Instance.currentScore);
    }

    [Fact]
    public void AKillOfEveryEnemyTypeCountsTowardTheLevel()
    {
        Play.Battle();
        Spawner.instance.enabled = false;
        // The spawner is disabled first, so only these nine directly spawned types, 1 to 9, can
        // add to the counts.
        for (int type = 1; type <= 9; type++) Spawner.instance.GenEnemy(type);
        Play.Run("wait 0.1");
        // Die(2) must finish every type, and each kill must count once in both the spawner's
        // counter and the score, giving 9.
        foreach (AbstractEnemyScript enemy in Object.FindObjectsOfType<AbstractEnemyScript>()) enemy.Die(2);
        Assert.Equal(9, Spawner.instance.numberEnemyKilled);
        Assert.Equal(9, DataScript.Instance.currentScore);
    }

    [Fact]
    public void AStruckEnemyWithHealthLeftIsStunnedPulledBackOrTeleports()
    {
        Play.Battle();
        Spawner.instance.enabled = false;
        Spawner.instance.GenEnemy(2);
        Spawner.instance.GenEnemy(4);
        Spawner.instance.GenEnemy(5);
        Play.Run("wait 0.1");
        EnemyScript gunner = Object.FindObjectsOfType<EnemyScript>().Single(e => e.name == "Gunner(Clone)");
        var brute = Object.FindObjectsOfType<PullbackableEnemy>().Single();
        var phantom = Object.FindObjectsOfType<TeleportableEnemy>().Single();
        float gunnerX = gunner.transform.position.x, phantomX = phantom.transform.position.x;
        // Die(1) leaves these enemies with health, so each one reacts instead of dying.
        foreach (EnemyScript enemy in new[] { gunner, brute, phantom }) enemy.Die(1);

        Assert.True(gunner.isStun);
        Assert.True(brute.isPullback);
        Assert.Equal("Teleporting", phantom.tag);
        Play.Run("wait 0.3");
        // The pull-back moves the gunner farther from the centre, so its absolute x grows.
        Assert.True(Mathf.Abs(gunner.transform.position.x) > Mathf.Abs(gunnerX));
        Play.Run("wait 0.6");
        Assert.False(gunner.isStun);
        Assert.Equal("Enemy", phantom.tag);
        // The teleport moves the phantom to the other side, so the sign of its x flips.
        Assert.NotEqual(System.Math.Sign(phantomX), System.Math.Sign(phantom.transform.position.x));
        // None of the reactions counted as a kill.
        Assert.Equal(0, DataScript.Instance.currentScore);

        Spawner.instance.GenEnemy(7);
        Play.Run("wait 1.5");
        var wraith = Object.FindObjectsOfType<AppearableEnemy>().Single();
        wraith.Die(1);
        // floatUp is recorded right after the hit, so the comparison a second later shows the hit
        // flipped the wraith's float direction.
        bool floatUp = wraith.floatUp;
        Play.Run("wait 1");
        Assert.NotEqual(floatUp, wraith.floatUp);
    }

    /// <summary>Fights until at least one more enemy is killed; returns how many were.</summary>
    static int Kill()
    {
        // The score is taken before the fight and compared after it; several enemies can die in
        // the same step, which is why the difference is returned rather than 1.
        int before = DataScript.Instance.currentScore;
        Play.FightUntil(() => DataScript.Instance.currentScore > before, 30);
        return DataScript.Instance.currentScore - before;
    }

    [Fact]
    public void WavesFollowTheTableThenDrawSpeedUpAndBringABoss()
    {
        Play.Battle();
        // NextLevel jumps to level 2 without fighting; after 5 seconds that level has put six
        // gunners on the field.
        Spawner.instance.NextLevel();
        Play.Run("wait 5");
        Assert.Equal(6, Enemies().Length);
        Assert.All(Enemies(), e => Assert.Equal("Gunner(Clone)", e.name));

        while (Spawner.instance.GetCurrentLevel() < 14) Spawner.instance.NextLevel();
        Play.Run("wait 2");
        RobotEnemy robot = Object.FindObjectsOfType<RobotEnemy>().First();
        Assert.Equal(1.5f * 1.2f, robot.moveSpeed, 3);

        while (Spawner.instance.GetCurrentLevel() < 20) Spawner.instance.NextLevel();
        Assert.Single(Object.FindObjectsOfType<Boss>());
        Assert.True(Play.Shown("RedAlert"));
        // On reaching level 20 there is exactly one Boss, the red alert shows and the kill counter
        // reads -1.
        Assert.Equal(-1, Spawner.instance.numberEnemyKilled);
    }

    [Fact]
    public void AWeakBossTeleportsAwayAfterItsAttackAndCanOnlyBeHitOnceItAppears()
    {
        Play.Battle();
        Spawner.instance.enabled = false;
        // canGetHit is turned off so the fighter survives while the test waits for the boss's
        // attack.
        PlayerController.Instance.canGetHit = false;
        BossSpawner.instance.GenEnemy(1);
        Play.Run("wait 0.02");
        Boss boss = Object.FindObjectsOfType<Boss>().Single();
        // The boss's health is lowered to 10 so that it follows the weakened-boss path this test
        // checks.
        boss.health = 10;
        Animator animator = boss.GetComponent<Animator>();
        // Polls in 0.02 second steps, at most 600 times (12 seconds), until the boss enters
        // TeleportEscape.
        for (int i = 0; i < 600 && !animator.GetCurrentAnimatorStateInfo(0).IsName("TeleportEscape"); i++) Play.Run("wait 0.02");
        boss.Die(1);
        // A hit during TeleportEscape is ignored, so health stays at 10; canGetHit returns only
        // when the state ends.
        Assert.Equal(10, boss.health);
        while (animator.GetCurrentAnimatorStateInfo(0).IsName("TeleportEscape")) Play.Run("wait 0.02");
        Assert.True(boss.canGetHit);
    }

    [Fact]
    public void RandomModeDrawsFromTheOddLevelTypesFromTheFirstLevel()
    {
        Play.Launch();
        // The random-mode pref is set before Play, so the battle reads it when it starts.
        PlayerPrefs.SetInt("randomMode", 1);
        Play.Run("click Unlock", "click Play", "wait 3");
        string[] oddLevelTypes = { "Gunner(Clone)", "Ghost(Clone)", "Wraith(Clone)", "Robot(Clone)", "Brute(Clone)" };
        // AutExplosionSkill derives from AbstractEnemyScript but is not counted as a spawned
        // enemy, so it is filtered out.
        var spawned = Object.FindObjectsOfType<AbstractEnemyScript>().Where(e => !(e is AutExplosionSkill)).ToArray();
        Assert.Equal(5, spawned.Length);
        Assert.All(spawned, e => Assert.Contains(e.name, oddLevelTypes));
    }

    [Fact]
    public void KillsDropCoinsTwiceOverWithDoubleCoinAndHealthManaAndThrowItems()
    {
        Play.Battle();
        Play.Drops("coin");
        // Each coin drop is worth 5; after BuyDoubleCoin it is worth 10, and the total must match
        // both the field and the Coins label.
        int coins = 5 * Kill();
        Assert.Equal(coins, GameController.Instance.currentCoin);
        DataScript.Instance.BuyDoubleCoin();
        coins += 10 * Kill();
        Assert.Equal(coins, GameController.Instance.currentCoin);
        Assert.Equal(coins.ToString(), Play.Text("Coins"));

        Play.Drops("life");
        Kill();
        Assert.Equal("2", Play.Text("HealthCount"));
        Play.Drops("mana");
        Kill();
        Assert.Equal("2", Play.Text("ManaCount"));
        Play.Drops("weapon");
        int weapons = Kill();
        // Each weapon drop adds 10 throw items to the starting 5; for example, two kills give 5 +
        // 20 = 25.
        Assert.Equal(5 + 10 * weapons, DataScript.item);
        Assert.Equal(DataScript.item.ToString(), Play.Text("Items"));
    }

    [Fact]
    public void EnemiesStrikeTheFighterWhoBlinksThenDiesAndGameOverKeepsTheCoins()
    {
        Play.Battle();
        Play.Drops("coin");
        int kills = Kill();
        PlayerController fighter = PlayerController.Instance;
        while (fighter.currentHealth == fighter.maxHealth) Play.Run("wait 0.1");
        // A hit takes health from the starting 4 (the value replay checks) down to 3 and makes the
        // fighter unhittable for a while.
        Assert.Equal(3, fighter.currentHealth);
        Assert.False(fighter.canGetHit);
        bool shown = fighter.sprite.enabled;
        Play.Run("wait 0.1");
        // The sprite switches on and off within 0.1 seconds, which is the blink shown while the
        // fighter is unhittable.
        Assert.NotEqual(shown, fighter.sprite.enabled);
        Play.Run("key LeftArrow", "wait 1.4");
        // After 1.4 seconds either the fighter can be hit again or another hit has already landed.
        Assert.True(fighter.canGetHit || fighter.currentHealth < 3);

        while (!fighter.isDie) Play.Run("wait 0.1");
        // The score is read again because fighting went on until the fighter died.
        kills = DataScript.Instance.currentScore;
        Assert.False(Play.Shown("GameOverPanel"));
        // The game-over panel is not shown at the moment of death; it appears within 1.6 seconds,
        // with time stopped.
        Play.Run("wait 1.6");
        Assert.True(Play.Shown("GameOverPanel"));
        Assert.Equal(kills.ToString(), Play.Text("GameOverScore"));
        Assert.Equal(kills.ToString(), Play.Text("HighScore"));
        Assert.Equal(0f, Time.timeScale);

        Play.Run("click Quit", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        // Quitting banks 5 coins per kill on top of the 6000 saved coins.
        Assert.Equal(6000 + 5 * kills, DataScript.coin);
    }

    [Fact]
    public void ReplayByButtonOrKeyRestartsTheBattle()
    {
        Play.Battle();
        Play.Drops("coin");
        int kills = Kill();
        while (!Play.Shown("GameOverPanel")) Play.Run("wait 0.5");
        Play.Run("click Replay", "wait 0.1");
        // Replay banks the coins just as Quit does, then reloads battle level 1 with full health
        // and normal time.
        Assert.Equal(6000 + 5 * kills, DataScript.coin);
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Play.Shown("GameOverPanel"));
        Assert.Equal(4, PlayerController.Instance.currentHealth);
        Assert.Equal(1f, Time.timeScale);

        Play.Run("wait 3");
        Assert.NotEmpty(Enemies());
        Play.Run("key R", "wait 0.1");
        // The R key restarts the battle at once: no living enemies remain and the level is back to
        // 1.
        Assert.Empty(Enemies());
        Assert.Equal(1, Spawner.instance.GetCurrentLevel());
    }
}

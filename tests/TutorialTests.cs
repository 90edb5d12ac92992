/*
 * Tests the tutorial scene end to end through the Play helpers, checking on-screen text, enemy
 * states and scene indexes after each scripted input. Each test calls Start, which launches on an
 * empty save, quits and relaunches on that same save, then enters the tutorial (scene 2).
 * TapOnHandSide maps the hand's world side to a screen tap, x 1500 for right and 400 for left.
 * Tests share the static TutorialControler.instance and Play.Output.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
    static TutorialControler Tutorial { get { return TutorialControler.instance; } }

    static void Start()
    {
        Play.Launch();
        // Relaunching on the save left by the first run means the tutorial starts from a saved,
        // not a fresh, state.
        Play.Restart();
        Play.Run("click Tutorial", "wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
    }

    static void WaitForHand()
    {
        // Polls every 0.1 s for at most 100 steps, about 10 s; if the hand never shows it returns
        // quietly and the next assertion fails.
        for (int i = 0; i < 100 && !Play.Shown("Hand"); i++) Play.Run("wait 0.1");
    }

    static string TapOnHandSide() { return Tutorial.tutorialHand.transform.position.x > 0 ? "tap 1500 600" : "tap 400 600"; }

    [Fact]
    public void EachStepWaitsForATapOnTheSideTheHandShows()
    {
        Start();
        Assert.Equal("Enemies come from both sides!", Play.Text("TutorialText"));
        // A tap before the hand appears must not move the fighter, which stays at x 0 to two
        // decimal places.
        Play.Run("tap 1500 600", "wait 0.5");
        Assert.Equal(0f, PlayerController.Instance.transform.position.x, 2);

        WaitForHand();
        Assert.Equal("Tap the right side to strike!", Play.Text("TutorialText"));
        Assert.True(Tutorial.tutorialHand.transform.position.x > 0);
        // A tap on the side opposite the hand is ignored and the hand stays shown.
        Play.Run("tap 400 600", "wait 0.5");
        Assert.Equal(0f, PlayerController.Instance.transform.position.x, 2);
        Assert.True(Play.Shown("Hand"));

        Play.Run("tap 1500 600", "wait 0.5");
        Assert.Equal("Great!", Play.Text("TutorialText"));
        Assert.False(Play.Shown("Hand"));
        Assert.True(Tutorial.enemies[0].GetComponent<EnemyInTutorial>().isDie);
        Assert.False(Tutorial.enemies[1].activeSelf);
        Play.Run("wait 0.6");
        Assert.True(Tutorial.enemies[1].activeSelf);

        WaitForHand();
        Assert.Equal("Now tap the left side!", Play.Text("TutorialText"));
        Play.Run(TapOnHandSide(), "wait 0.5");
        Assert.True(Tutorial.enemies[1].GetComponent<EnemyInTutorial>().isDie);
    }

    static void PlayToTheEnd()
    {
        // Enemies 0 to 3 each get up to three hand-guided taps; enemy 4 is left for the skill.
        for (int enemy = 0; enemy < 4; enemy++)
        {
            GameObject current = Tutorial.enemies[enemy];
            for (int tries = 0; tries < 3 && !current.GetComponent<EnemyInTutorial>().isDie; tries++)
            {
                WaitForHand();
                Play.Run(TapOnHandSide(), "wait 0.5");
            }
        }
        for (int i = 0; i < 100 && !GameObject.Find("Skill2Right").GetComponent<Skill2Button>().canUseSkill; i++) Play.Run("wait 0.1");
    }

    [Fact]
    public void TheLastEnemyEnablesTheSkillThatFinishesItAndTheFinishPanelFollows()
    {
        Start();
        PlayToTheEnd();
        Assert.Equal("Use your skill to finish it!", Play.Text("TutorialText"));
        Play.Run("click Skill2Right", "wait 0.8");
        Assert.True(Tutorial.enemies[4].GetComponent<EnemyInTutorial>().isDie);
        Assert.Equal("Finish Tutorial!", Play.Text("TutorialText"));
        // The finish panel appears only after a delay, not within 0.8 s but after a further 2 s.
        Assert.False(Play.Shown("FinishPanel"));
        Play.Run("wait 2");
        Assert.True(Play.Shown("FinishPanel"));
        Assert.False(Play.Shown("TutorialText"));
    }

    [Fact]
    public void ReadyGoesToTheMenuAndPlayAgainRestartsWithTheBannerHidden()
    {
        Start();
        PlayToTheEnd();
        // The 3 s wait covers the skill kill plus the delay before the finish panel.
        Play.Run("click Skill2Right", "wait 3");
        Play.Run("click PlayAgain", "wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("Enemies come from both sides!", Play.Text("TutorialText"));
        Assert.True(Tutorial.enemies[0].activeSelf);
        Assert.False(Tutorial.enemies[1].activeSelf);
        // Play.Output holds everything written since Launch, so the check covers both tutorial
        // runs.
        Assert.DoesNotContain("[ad] banner shows", Play.Output.ToString());

        PlayToTheEnd();
        Play.Run("click Skill2Right", "wait 3", "click Ready", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.DoesNotContain("[ad] banner shows", Play.Output.ToString());
    }
}

using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FirstLaunchTest
{
    [Fact]
    public void FirstLaunchSeedsCoinsLocksEveryFighterAndShowsTheWelcomePanel()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        GameObject welcome = null;
        Engine.RegisterScene(0, () =>
        {
            var tutorial = new GameObject("Tutorial").AddComponent<TutorialStateMachine>();
            welcome = new GameObject("WelcomePanel");
            welcome.SetActive(false);
            tutorial.welcomePanel = welcome;
            tutorial.buttonGroup = new GameObject("ButtonGroup");
            tutorial.dailyRewardBtn = new GameObject("DailyRewardButton");
            new GameObject("DataScript").AddComponent<DataScript>();
        });
        Engine.LoadScene(0);
        Engine.Step();

        Assert.Equal(9000, DataScript.coin);
        for (int id = 0; id <= 21; id++)
        {
            Assert.True(PlayerPrefs.HasKey(id.ToString()));
            Assert.Equal(0, PlayerPrefs.GetInt(id.ToString()));
        }
        Assert.True(welcome.activeSelf);
    }
}

/*
 * Checks the main menu: first-launch defaults and the welcome steps, browsing and unlocking
 * fighters, starting a battle, the daily reward, the shop and upgrades, in-app purchases, settings
 * toggles, links, the exit panel and the reward video. Tests use Play.Launch and often
 * Play.Restart, then read state back from PlayerPrefs, DataScript, UI texts and the tagged lines
 * in Play.Output. Purchases reach UnityIAP in two ways: button clicks, which the store answers
 * with OnPurchaseFailed, and direct ProcessPurchase calls on the IStoreListener, which grant each
 * product.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstLaunchSeedsTheSaveAndTheWelcomeStepsLeadToHowToPlay()
    {
        Play.Launch();
        Assert.Equal("9000", Play.Text("CoinText"));
        // Every fighter id from 0 to 21 must be saved as 0 (locked); the default -1 would show a
        // missing key.
        for (int id = 0; id <= 21; id++) Assert.Equal(0, PlayerPrefs.GetInt(id.ToString(), -1));
        Assert.True(Play.Shown("WelcomePanel"));
        Assert.False(Play.Shown("ButtonGroup"));

        Play.Run("click WelcomeNext");
        Assert.True(Play.Shown("HowToChangeFighter"));
        // After two Nexts and one Previous the HowToUnlock step is still hidden; the second
        // Previous reaches it.
        Play.Run("click Next", "click Next", "click Previous");
        Assert.False(Play.Shown("HowToUnlock"));
        Play.Run("click Previous");
        Assert.True(Play.Shown("HowToUnlock"));
        Assert.False(Play.Shown("HowToChangeLeftArrow"));

        // Unlock during the tutorial ends it: HowToPlay and the buttons show, and firstTime is
        // saved as 0.
        Play.Run("click Unlock");
        Assert.True(Play.Shown("HowToPlay"));
        Assert.True(Play.Shown("ButtonGroup"));
        Assert.False(Play.Shown("HowToUnlock"));
        Assert.Equal(0, PlayerPrefs.GetInt("firstTime"));
    }

    [Fact]
    public void BrowsingWrapsAroundAndTheUnlockButtonShowsPriceOrName()
    {
        Play.Launch();
        Play.Run("click Previous");
        // Previous from fighter 0 wraps to 21, and Next wraps back to 0.
        Assert.Equal(21, CharacterSystem.currentId);
        Assert.Equal("5000", Play.Text("UnlockText"));
        Assert.True(Play.Interactable("Unlock"));
        Play.Run("click Next");
        Assert.Equal(0, CharacterSystem.currentId);
        Play.Run("click Unlock");
        // An unlocked fighter shows its name instead of a price, and the Unlock button is
        // disabled.
        Assert.Equal("GokZ", Play.Text("UnlockText"));
        Assert.False(Play.Interactable("Unlock"));
    }

    [Fact]
    public void UnlockPaysThePriceOnlyWithEnoughCoins()
    {
        Play.Launch();
        Play.Run("click Previous", "click Previous");
        Assert.Equal(20, CharacterSystem.currentId);
        Play.Run("click Unlock");
        // Fighter 20 costs more than the 9000 coins, so nothing is paid or unlocked; fighter 21
        // costs 5000, which leaves 4000.
        Assert.Equal(9000, DataScript.coin);
        Assert.Equal(0, PlayerPrefs.GetInt("20"));

        Play.Run("click Next", "click Unlock");
        Assert.Equal(4000, DataScript.coin);
        Assert.Equal(1, PlayerPrefs.GetInt("21"));
        Assert.Equal("Enel", Play.Text("UnlockText"));
    }

    [Fact]
    public void PlayStartsTheBattleOnlyWithAnUnlockedFighter()
    {
        Play.Launch();
        Play.Run("click Next", "click Play");
        // Fighter 1 is still locked, so Play stays on the menu; once unlocked, Play loads level 1
        // and saves currentId.
        Assert.Equal(0, Application.loadedLevel);

        Play.Run("click Unlock", "click Play");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("currentId"));
    }

    [Fact]
    public void DailyRewardPaysOnceADayAndMovesToTheNextDay()
    {
        Play.Launch();
        Play.Restart();
        Assert.True(Play.Interactable("DailyReward"));
        Play.Run("click DailyReward");
        Assert.False(Play.Interactable("Day2"));
        Play.Run("click Day1");
        Assert.Equal(9100, DataScript.coin);
        Assert.Equal("You've got 100 coins", Play.Text("ReceiveCoinText"));
        Assert.False(Play.Interactable("DailyReward"));

        Play.Restart();
        Assert.False(Play.Interactable("DailyReward"));

        // Saving the year as 2000 makes the last claim look old, so the next launch pays Day2:
        // 9100 + 300 = 9400.
        PlayerPrefs.SetInt("year", 2000);
        PlayerPrefs.Save();
        Play.Restart();
        Play.Run("click DailyReward", "click Day2");
        Assert.Equal(9400, DataScript.coin);
    }

    [Fact]
    public void ShopSellsItemsAndUpgradesForCoinsUpToTheMaximum()
    {
        Play.Launch();
        Play.Restart();
        Play.Run("click Shop", "click BuyHealth", "click BuyMana", "click BuyItem");
        // Health and mana cost 100 each and a pack of throw items costs 150, leaving 8650.
        Assert.Equal(9000 - 100 - 100 - 150, DataScript.coin);
        Assert.Equal("2", Play.Text("HealthItems"));
        Assert.Equal("2", Play.Text("ManaItems"));
        Assert.Equal("15", Play.Text("ThrowItems"));
        for (int i = 0; i < 4; i++) Play.Run("click BuyHealth");
        Assert.Equal("5", Play.Text("HealthItems"));
        // Only three of the four extra clicks are paid, because health items stop at 5: 8650 - 300
        // = 8350.
        Assert.Equal(8650 - 300, DataScript.coin);

        Assert.Equal("5000", Play.Text("UpgradePrice"));
        Play.Run("click UpgradeHealth");
        Assert.Equal("5/6", Play.Text("HealthText"));
        // An upgrade costs 5000 and raises health from 4 to 5 of 6; with 3350 coins the second
        // click changes nothing.
        Assert.Equal(3350, DataScript.coin);
        Play.Run("click UpgradeHealth");
        Assert.Equal(5, PlayerPrefs.GetInt("characterHealth"));
        Assert.Equal(3350, DataScript.coin);

        // Coins are set directly so the last upgrade can be paid, after which the button shows max
        // and is disabled.
        DataScript.coin = 20000;
        Play.Run("click UpgradeHealth");
        Assert.Equal("6/6", Play.Text("HealthText"));
        Assert.Equal("max", Play.Text("UpgradeText"));
        Assert.False(Play.Interactable("UpgradeHealth"));
    }

    static readonly string[] BuyButtons =
    {
        "BuyRemoveAds", "BuyDoubleCoin", "BuyUnlockAll", "Buy2000Coins", "Buy5000Coins", "Buy10000Coins", "Buy20000Coins", "Buy50000Coins"
    };

    [Fact]
    public void EveryPurchaseReachesTheStoreWhichAnswersUnpaid()
    {
        Play.Launch();
        Play.Restart();
        Play.Run("click Shop", "click BuyCoins");
        foreach (string button in BuyButtons) Play.Run("click " + button);
        // All eight buttons reach the store and each gets a failed answer, so coins and prefs are
        // left unchanged.
        Assert.Equal(8, Play.Output.ToString().Split('\n').Count(l => l.StartsWith("OnPurchaseFailed")));
        Assert.Equal(9000, DataScript.coin);
        Assert.Equal(0, PlayerPrefs.GetInt("removeAds"));
        Assert.Equal(0, PlayerPrefs.GetInt("DoubleCoin"));
        Assert.Equal(0, PlayerPrefs.GetInt("5"));
    }

    [Fact]
    public void APaidAnswerGrantsEachProduct()
    {
        Play.Launch();
        Play.Restart();
        Play.Run("click Shop", "click BuyCoins");
        var store = (IStoreListener)Object.FindObjectsOfType<UnityIAP>()[0];
        foreach (string id in MenuScene.ProductIds)
            store.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(id, ProductType.Consumable))));
        Assert.Equal(1, PlayerPrefs.GetInt("removeAds"));
        Assert.True(AdmobManager.Instance.isRemoveAds);
        Assert.Equal(2, DataScript.Instance.mulCoin);
        Assert.All(Enumerable.Range(0, 22), id => Assert.Equal(1, PlayerPrefs.GetInt(id.ToString())));
        // A purchased product also raises the saved health to its maximum of 6.
        Assert.Equal(6, PlayerPrefs.GetInt("characterHealth"));
        // All five coin packs are added on top of the starting 9000.
        Assert.Equal(9000 + 2000 + 5000 + 10000 + 20000 + 50000, DataScript.coin);
    }

    [Fact]
    public void SoundOffSilencesEffectsAndIsKeptLikeRandomModeWhileMusicDoesNothing()
    {
        Play.Launch();
        Play.Restart();
        Play.Run("click Settings", "click SoundToggle", "click RandomModeToggle", "click MusicToggle");
        Assert.False(SoundManager.Instance.isSoundEnable);
        // The Music pref reads 1 after the toggle click.
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Play.Output.GetStringBuilder().Clear();
        Play.Run("click CloseSettings", "click Next", "click Shop", "click BuyHealth");
        // Once the sound is off, clicks, switching fighters and a purchase produce no "[sound]"
        // line.
        Assert.DoesNotContain("[sound]", Play.Output.ToString());

        Play.Restart();
        // After a restart the sound stays off, and both toggles are shown in their saved states.
        Assert.False(SoundManager.Instance.isSoundEnable);
        Play.Run("click Settings");
        Assert.Equal("toggle SoundToggle off", Toggle("SoundToggle"));
        Assert.Equal("toggle RandomModeToggle on", Toggle("RandomModeToggle"));
        Assert.True(DataScript.Instance.IsEnableRandomMode());
    }

    static string Toggle(string name)
    {
        return "toggle " + name + (GameObject.Find(name).GetComponent<UnityEngine.UI.Toggle>().isOn ? " on" : " off");
    }

    [Fact]
    public void LinksOpenTheirAddressesEscapeTogglesTheExitPanelAndResetClearsTheSave()
    {
        Play.Launch();
        Play.Restart();
        Play.Run("click Rate", "click Facebook", "click SaiyanGame", "click NinjaGame");
        string output = Play.Output.ToString();
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.tapgame", output);
        Assert.Contains("[url] https://www.facebook.com/example-game-page/", output);
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.elbetor.animewar", output);
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.elbetor.battleofninja", output);

        Play.Run("click Settings", "key Escape");
        // Escape while the settings are open does not open the exit panel.
        Assert.False(Play.Shown("ExitPanel"));
        Play.Run("click ResetData", "click CloseSettings");
        // ResetData removes the saved Coin key.
        Assert.False(PlayerPrefs.HasKey("Coin"));

        Play.Run("key Escape");
        Assert.True(Play.Shown("ExitPanel"));
        Play.Run("key Escape");
        Assert.False(Play.Shown("ExitPanel"));
        Play.Run("key Escape", "click QuitYes");
        // Confirming the exit panel must quit the application.
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void TheRateButtonComesFromTheSecondLaunchAndTheRewardVideoPaysTheCoinsItOffered()
    {
        Play.Launch();
        // The RateUs button is hidden on the first launch and shown from the second.
        Assert.False(Play.Shown("RateUs"));
        Play.Restart();
        Assert.True(Play.Shown("RateUs"));
        Assert.False(Play.Shown("RatePanel"));
        Play.Run("click BonusCoins");
        Assert.True(Play.Shown("RatePanel"));
        Play.Run("click NoRate", "click FreeCoins");
        string offer = Play.Text("RewardText");
        // The offer's seventh space-separated word is the coin amount, which must be between 50
        // and 99; the video pays exactly that amount.
        int coins = int.Parse(offer.Split(' ')[6]);
        Assert.InRange(coins, 50, 99);
        Play.Run("click VideoYes");
        Assert.Equal(9000 + coins, DataScript.coin);
        Assert.False(Play.Shown("FreeCoins"));
    }
}

/*
 * Scene 0, the menu, built as Unity would load it: every menu script in its place with the
 * inspector values and references its code reads, and each button wired to the method the scene
 * calls.
 */
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene
{
    /// <summary>
    /// The eight button names in BuildShop are listed in this same order, and the button at
    /// position i passes i to BuyItem. Reordering one list without the other pairs a button with a
    /// different id.
    /// </summary>
    public static readonly string[] ProductIds =
    {
        "remove_ads", "double_coin", "unlock_all", "coins_2000", "coins_5000", "coins_10000", "coins_20000", "coins_50000"
    };

    /// <summary>
    /// Builds everything under one Canvas object, which carries both MenuControler and
    /// MenuScreenScript. The main panel's buttons are wired here, and the Build* helpers below fill
    /// the other panels; the order of those helper calls matters.
    /// </summary>
    public static void Build()
    {
        Kit.Persistent();
        Transform canvas = Kit.Obj("Canvas").transform;
        var menu = canvas.gameObject.AddComponent<MenuControler>();
        var screen = canvas.gameObject.AddComponent<MenuScreenScript>();

        // main panel: coins, fighter selection and the button group
        Transform main = Kit.Obj("MainPanel", canvas).transform;
        Text coins = Kit.Txt("CoinText", main);
        // CoinScript is handed the very Text it sits on, and the shop's health, mana and item
        // counts repeat this pattern.
        coins.gameObject.AddComponent<CoinScript>().numCoin = coins;
        Transform select = Kit.Obj("SelectFighterPanel", main).transform;
        var chars = select.gameObject.AddComponent<CharacterSystem>();
        // The 22 blank sprites have indices 0 to 21. maxId is the last of these and numChar is
        // their count, so all three values must change together when a fighter is added.
        chars.maxId = 21;
        chars.numChar = 22;
        chars.sprites = Kit.Blanks("fighter", 22);
        chars.characterImage = Kit.Add<Image>("FighterImage", select);
        // The Unlock button's label is a child Text of the button itself, kept on CharacterSystem
        // as unlockBtnText.
        chars.unlockButton = Kit.Btn("Unlock", select, chars.Unlock);
        chars.unlockBtnText = Kit.Txt("UnlockText", chars.unlockButton.transform);
        Kit.Btn("Next", select, chars.Next);
        Kit.Btn("Previous", select, chars.Previous);
        // Play sits in the selection panel but calls MenuScreenScript, not CharacterSystem.
        Kit.Btn("Play", select, screen.StartGame);

        Transform group = Kit.Obj("ButtonGroup", main).transform;
        Kit.Btn("Shop", group, menu.OpenShop);
        Kit.Btn("Settings", group, menu.OpenSetting);
        // The button is made with no handler because LeaderBoardButton does not exist until it is
        // added to the button's object. Its Click is registered on the next line, once it exists.
        // The Tutorial button below uses the same two-step wiring.
        var leaderBoard = Kit.Btn("LeaderBoard", group, null).gameObject.AddComponent<LeaderBoardButton>();
        leaderBoard.GetComponent<Button>().onClick.AddListener(leaderBoard.Click);
        // This button reuses the LeaderBoardButton component that sits on the LeaderBoard button
        // and calls its FaceBook method.
        Kit.Btn("Facebook", group, leaderBoard.FaceBook);
        Kit.Btn("Rate", group, screen.Rate);
        var tutorialButton = Kit.Btn("Tutorial", group, null).gameObject.AddComponent<TutorialButton>();
        // 2 is the index that TutorialScene's header gives for the tutorial scene.
        tutorialButton.tutorialSenceNumber = 2;
        tutorialButton.GetComponent<Button>().onClick.AddListener(tutorialButton.ShowTutorial);
        // The component sits on the group object itself, and the next two buttons call its two
        // download methods.
        var otherGames = group.gameObject.AddComponent<AdvertiseOtherGameScript>();
        Kit.Btn("SaiyanGame", group, otherGames.DownloadSaiyanGame);
        Kit.Btn("NinjaGame", group, otherGames.DownloadNarutoGame);

        // BuildTutorial must run after BuildDailyReward. It looks up the DailyReward button by
        // name with GameObject.Find, which finds nothing if that button has not been created yet.
        BuildDailyReward(main);
        BuildBonusCoins(canvas, screen);
        BuildShop(canvas, menu);
        BuildSettings(canvas, menu, screen);
        BuildTutorial(canvas, menu, main, group);

        // These MenuControler fields are filled last. The helpers above have already assigned the
        // shop, setting and welcome panels, so MenuControler ends up holding every panel.
        menu.mainPanel = main.gameObject;
        menu.selectCharPanel = select.gameObject;
        // The exit panel starts inactive, and its two buttons call MenuControler's Quit and
        // CancelQuit.
        menu.exitPanel = Kit.Obj("ExitPanel", canvas, false);
        Kit.Btn("QuitYes", menu.exitPanel.transform, menu.Quit);
        Kit.Btn("QuitNo", menu.exitPanel.transform, menu.CancelQuit);

        // The popup is created inactive under the canvas, and its close button calls
        // HideStateNetworkPopup on the same MenuScreenScript.
        screen.stateNetwordPopup = Kit.Obj("NetworkPopup", canvas, false);
        Kit.Btn("NetworkPopupClose", screen.stateNetwordPopup.transform, screen.HideStateNetworkPopup);

        Kit.Obj("Cloud", canvas).AddComponent<FloatingScript>();
        // Only the logo's FloatingScriptC gets explicit values here; the cloud's FloatingScript is
        // left as its own code sets it.
        var logo = Kit.Obj("Logo", canvas).AddComponent<FloatingScriptC>();
        logo.floatSpeed = 0.2f;
        logo.timeFloat = 1f;
    }

    /// <summary>
    /// The DailyRewardController goes on the main panel. The reward and receive panels are created
    /// inactive under main.parent, the canvas, so they sit beside the main panel rather than inside
    /// it.
    /// </summary>
    static void BuildDailyReward(Transform main)
    {
        var controller = main.gameObject.AddComponent<DailyRewardController>();
        var button = Kit.Btn("DailyReward", main, null);
        button.gameObject.AddComponent<Animator>();
        var daily = button.gameObject.AddComponent<DailyRewardButton>();
        button.onClick.AddListener(daily.GetReward);
        // The chained assignment gives the button and the controller one shared panel object.
        daily.scrollDailyRewardPanel = controller.scrollRewardPanel = Kit.Obj("DailyRewardPanel", main.parent, false);
        controller.dayButtons = new Button[7];
        for (int day = 1; day <= 7; day++)
        {
            // The copy is needed because a C# for-loop variable is one variable for the whole
            // loop. A lambda capturing day would see 8 once the loop ends, so every Day button
            // would call ButtonRewardClick(8). With n, the Day3 button calls ButtonRewardClick(3).
            int n = day;
            Button b = Kit.Btn("Day" + day, controller.scrollRewardPanel.transform, () => controller.ButtonRewardClick(n));
            // Each day button starts not interactable and with its Animator disabled; nothing in
            // this method turns either on.
            b.interactable = false;
            b.gameObject.AddComponent<Animator>().enabled = false;
            // Day d is stored at index d - 1, so dayButtons[0] is Day1 and dayButtons[6] is Day7.
            controller.dayButtons[day - 1] = b;
        }
        controller.receivePanel = Kit.Obj("ReceiveRewardPanel", main.parent, false);
        var receive = controller.receivePanel.AddComponent<ReceiveRewardPanel>();
        controller.receiveCoinText = Kit.Txt("ReceiveCoinText", controller.receivePanel.transform);
        // The Ok button calls GetReward on the ReceiveRewardPanel component, not on the
        // controller.
        Kit.Btn("ReceiveOk", controller.receivePanel.transform, receive.GetReward);
    }

    /// <summary>
    /// BonusCoinScript shares the canvas object with MenuControler and MenuScreenScript. Its rate
    /// panel, its reward-video panel and two of its buttons are created inactive.
    /// </summary>
    static void BuildBonusCoins(Transform canvas, MenuScreenScript screen)
    {
        var bonus = canvas.gameObject.AddComponent<BonusCoinScript>();
        // 500 goes to rate_reward_coin and 3 to maxNumToRate; how they are used is left to
        // BonusCoinScript.
        bonus.rate_reward_coin = 500;
        bonus.maxNumToRate = 3;
        bonus.demandPanel = Kit.Obj("RatePanel", canvas, false);
        // This button carries two listeners: OKButonClick, passed to Kit.Btn, and RateButtonClick,
        // added to the returned Button's onClick afterwards.
        Kit.Btn("RateForCoins", bonus.demandPanel.transform, bonus.OKButonClick).onClick.AddListener(bonus.RateButtonClick);
        Kit.Btn("NoRate", bonus.demandPanel.transform, bonus.NoRate);
        // RateUs and FreeCoins start inactive and are stored as GameObjects. RateUs calls the same
        // MenuScreenScript.Rate as the Rate button in the main group.
        bonus.normalRateButton = Kit.Btn("RateUs", canvas, screen.Rate, false).gameObject;
        bonus.rewardVideoBtn = Kit.Btn("FreeCoins", canvas, bonus.RewardVideoBtnClick, false).gameObject;
        Kit.Btn("BonusCoins", canvas, bonus.GetBonusCoinButtonClick);
        bonus.rewardVideoPanel = Kit.Obj("RewardVideoPanel", canvas, false);
        bonus.rewardText = Kit.Txt("RewardText", bonus.rewardVideoPanel.transform);
        Kit.Btn("VideoYes", bonus.rewardVideoPanel.transform, bonus.ClickYes);
        Kit.Btn("VideoNo", bonus.rewardVideoPanel.transform, bonus.ClickNo);
    }

    /// <summary>
    /// The shop and buy-coin panels start inactive and are stored on MenuControler, whose Open and
    /// Close methods the panels' buttons call.
    /// </summary>
    static void BuildShop(Transform canvas, MenuControler menu)
    {
        menu.shopPanel = Kit.Obj("ShopPanel", canvas, false);
        Transform shopPanel = menu.shopPanel.transform;
        var shop = menu.shopPanel.AddComponent<ShopScript>();
        // The HealthBar image is stored in the field named black.
        shop.black = Kit.Add<Image>("HealthBar", shopPanel);
        shop.currentHealthText = Kit.Txt("HealthText", shopPanel);
        shop.upgradeBtn = Kit.Btn("UpgradeHealth", shopPanel, shop.UpgradeHealth);
        Kit.Txt("UpgradeText", shop.upgradeBtn.transform, "upgrade");
        shop.priceText = Kit.Txt("UpgradePrice", shopPanel);
        Kit.Btn("BuyHealth", shopPanel, shop.BuyHealth);
        Text health = Kit.Txt("HealthItems", shopPanel);
        health.gameObject.AddComponent<HealthScript>().numHealth = health;
        Kit.Btn("BuyMana", shopPanel, shop.BuyMana);
        Text mana = Kit.Txt("ManaItems", shopPanel);
        mana.gameObject.AddComponent<ManaScript>().numMana = mana;
        Kit.Btn("BuyItem", shopPanel, shop.BuyItem);
        Text items = Kit.Txt("ThrowItems", shopPanel);
        items.gameObject.AddComponent<ItemInShopScript>().numItem = items;
        Kit.Btn("CloseShop", shopPanel, menu.CloseShop);
        Kit.Btn("BuyCoins", shopPanel, menu.OpenBuyCoinPanel);

        menu.buyCoinPanel = Kit.Obj("BuyCoinPanel", canvas, false);
        var iap = menu.buyCoinPanel.AddComponent<UnityIAP>();
        iap.idItem = ProductIds;
        string[] buttons = { "BuyRemoveAds", "BuyDoubleCoin", "BuyUnlockAll", "Buy2000Coins", "Buy5000Coins", "Buy10000Coins", "Buy20000Coins", "Buy50000Coins" };
        // index is copied for the same reason as n in BuildDailyReward; without it, every buy
        // button would call BuyItem(8).
        for (int i = 0; i < buttons.Length; i++)
        {
            int index = i;
            GameObject b = Kit.Btn(buttons[i], menu.buyCoinPanel.transform, () => iap.BuyItem(index)).gameObject;
            // Only the first button, BuyRemoveAds, is kept on UnityIAP as removeAdsButton.
            if (i == 0) iap.removeAdsButton = b;
        }
        Kit.Btn("CloseBuyCoins", menu.buyCoinPanel.transform, menu.CloseBuyCoinPanel);
    }

    static void BuildSettings(Transform canvas, MenuControler menu, MenuScreenScript screen)
    {
        menu.settingPanel = Kit.Obj("SettingPanel", canvas, false);
        Transform panel = menu.settingPanel.transform;
        var sound = Kit.Tgl("SoundToggle", panel).gameObject.AddComponent<SoundButton>();
        // The toggle listeners ignore the new value and just call each component's Click, so the
        // components, not the Toggle, decide what a change means.
        sound.GetComponent<Toggle>().onValueChanged.AddListener(on => sound.Click());
        var music = Kit.Tgl("MusicToggle", panel).gameObject.AddComponent<MusicButton>();
        // isOn is set on the MusicButton component, not on the Toggle, whose own isOn is left as
        // Kit.Tgl made it.
        music.isOn = true;
        music.GetComponent<Toggle>().onValueChanged.AddListener(on => music.Click());
        // TogleRandomMode lives on its own RandomMode object. Its Toggle is a separate sibling
        // created inactive, not a child of that object.
        var random = Kit.Obj("RandomMode", panel).AddComponent<TogleRandomMode>();
        random.togle = Kit.Tgl("RandomModeToggle", panel, false);
        random.togle.onValueChanged.AddListener(on => random.TogleClick());
        Kit.Btn("ResetData", panel, screen.ResetData);
        Kit.Btn("CloseSettings", panel, menu.CloseSetting);
    }

    /// <summary>
    /// TutorialStateMachine goes on the canvas and shares welcomePanel with MenuControler, and all
    /// its groups start inactive. The welcome and unlock groups each have a Next button. The
    /// how-to-change group has no button, and the how-to-play group's button calls FinishTutorial.
    /// </summary>
    static void BuildTutorial(Transform canvas, MenuControler menu, Transform main, Transform group)
    {
        var tutorial = canvas.gameObject.AddComponent<TutorialStateMachine>();
        tutorial.buttonGroup = group.gameObject;
        tutorial.dailyRewardBtn = GameObject.Find("DailyReward");
        tutorial.welcomePanel = menu.welcomePanel = Kit.Obj("WelcomePanel", canvas, false);
        Kit.Txt("WelcomeText", tutorial.welcomePanel.transform, "Welcome, fighter!");
        Kit.Btn("WelcomeNext", tutorial.welcomePanel.transform, tutorial.Next);
        tutorial.howToChangeCharacterGroup = Kit.Obj("HowToChangeFighter", canvas, false);
        Kit.Txt("HowToChangeText", tutorial.howToChangeCharacterGroup.transform, "Tap the arrows to change your fighter");
        tutorial.howToChangeCharacterLeftArrow = Kit.Obj("HowToChangeLeftArrow", tutorial.howToChangeCharacterGroup.transform);
        tutorial.howToUnlockGroup = Kit.Obj("HowToUnlock", canvas, false);
        Kit.Txt("HowToUnlockText", tutorial.howToUnlockGroup.transform, "Tap the price to unlock this fighter");
        Kit.Btn("UnlockNext", tutorial.howToUnlockGroup.transform, tutorial.Next);
        tutorial.howToPlayGroup = Kit.Obj("HowToPlay", canvas, false);
        Kit.Txt("HowToPlayText", tutorial.howToPlayGroup.transform, "Tap Play to fight");
        Kit.Btn("HowToPlayOk", tutorial.howToPlayGroup.transform, tutorial.FinishTutorial);
    }
}

/*
 * Scene 1, the battle, built as Unity would load it: the game controller and its panels, the UI
 * controller with everything it skins and enables (spawners, background, camera and item buttons
 * start disabled), the edge markers, the effects and drops, the buttons, the 22 fighters and the
 * enemy prefabs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class BattleScene
{
    /// <summary>
    /// Build needs a set order: BuildPanels must run before BuildBackground and Fighters.Build.
    /// Both later look up texts by name with GameObject.Find: "Score" and "Coins" in
    /// BuildBackground, and "Score" for fighter 6. Unity's Find only returns active objects that
    /// already exist. The spawners, camera script and background generator reach the UI
    /// controller's fields already switched off.
    /// </summary>
    public static void Build()
    {
        Kit.Persistent();
        var ui = Kit.Obj("UIController").AddComponent<UIController>();
        var controller = Kit.Obj("GameController").AddComponent<GameController>();
        controller.delayGameOver = 1.5f;
        Kit.Obj("MyUtils").AddComponent<MyUtils>();

        GameObject cam = Kit.Obj("Main Camera");
        cam.tag = "MainCamera";
        // The camera sits at z -10, so the z-0 plane of fighters, enemies and spawn points, and
        // the background copies at z 5, all lie in front of it.
        cam.transform.position = new Vector3(0f, 0f, -10f);
        cam.AddComponent<Camera>().orthographicSize = 4f;
        // Disabled hands back the same component, so a behaviour can be added, switched off and
        // stored in one expression. The spawners, the background generator and the item buttons
        // use the same pattern.
        ui.cameraScript = Disabled(cam.AddComponent<CameraScript>());
        // Both markers are children of the camera, so they keep their 7.6-unit offset either side
        // of its centre wherever the camera script later moves it.
        EdgeMarker("BoxPointLeft", cam.transform, -7.6f).AddComponent<BoxPointLeft>();
        EdgeMarker("BoxPointRight", cam.transform, 7.6f).AddComponent<BoxPointRight>();

        // The canvas only gets a name here; every panel, button and text built below hangs under
        // its transform.
        Transform canvas = Kit.Obj("Canvas").transform;
        BuildPanels(canvas, controller);
        BuildEffects();
        BuildButtons(canvas, ui);

        // One shot prefab is shared: the Gunner and Robot of the normal spawner and the boss all
        // receive this same object as their skill object.
        GameObject shot = Enemies.Shot();
        ui.spawner = Disabled(Kit.Obj("Spawner").AddComponent<Spawner>());
        // Each spawner gets its own pair of points, created as its children: index 0 at x = 7,
        // index 1 at x = -7.
        ui.spawner.spawnPoints = SpawnPoints(ui.spawner.transform);
        ui.spawner.enemies = Enemies.Types(shot);
        ui.spawner.deltaXSpawn = 7f;
        ui.bossSPawner = Disabled(Kit.Obj("BossSpawner").AddComponent<BossSpawner>());
        ui.bossSPawner.spawnPoints = SpawnPoints(ui.bossSPawner.transform);
        ui.bossSPawner.enemies = new[] { Enemies.Boss(shot) };
        ui.bossSPawner.deltaXSpawn = 6f;
        // The red alert is created under the canvas with false as the last argument, as the pause
        // and game-over panels are. It gets a 16 by 9 blank sprite.
        ui.bossSPawner.redAlert = Kit.Obj("RedAlert", canvas, false);
        ui.bossSPawner.redAlert.AddComponent<SpriteRenderer>().sprite = Kit.Blank("red alert", 16f, 9f);
        ui.bossSPawner.redAlert.AddComponent<RedBackground>();

        BuildBackground(canvas, ui);
        // A null parent leaves every fighter at the root of the scene. The stored array is indexed
        // by fighter id, 0 to 21.
        ui.characters = Fighters.Build(null);
    }

    /// <summary>
    /// Turns a behaviour off and returns it unchanged, so an AddComponent call can be wrapped
    /// inline.
    /// </summary>
    static T Disabled<T>(T behaviour) where T : Behaviour
    {
        behaviour.enabled = false;
        return behaviour;
    }

    /// <summary>A tall trigger at one edge of the view, tagged with its own name.</summary>
    static GameObject EdgeMarker(string name, Transform camera, float x)
    {
        // The marker is parented to the camera before it is positioned, so the position below is
        // local to the camera.
        GameObject go = Kit.Obj(name, camera);
        go.tag = name;
        // The local z of 10 cancels the camera's z of -10, putting the marker on the z-0 plane.
        // With the camera at x 0, y 0, the right marker sits at world (7.6, -1, 0).
        go.transform.localPosition = new Vector3(x, -1f, 10f);
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.4f, 6f);
        // As a trigger, the 0.4 by 6 box reports overlaps without pushing anything it touches.
        box.isTrigger = true;
        return go;
    }

    /// <summary>Side 0 spawns to the right of the fighter, facing left; side 1 to the left.</summary>
    static Transform[] SpawnPoints(Transform parent)
    {
        Transform right = Kit.Obj("SpawnRight", parent).transform;
        // Positions are set in world space, so they stay at x = ±7 wherever the parent spawner
        // sits. Only the right point is turned 180 degrees about y.
        right.position = new Vector3(7f, -1f, 0f);
        right.localRotation = Quaternion.Euler(0f, 180f, 0f);
        Transform left = Kit.Obj("SpawnLeft", parent).transform;
        left.position = new Vector3(-7f, -1f, 0f);
        return new[] { right, left };
    }

    static void BuildPanels(Transform canvas, GameController controller)
    {
        var score = Kit.Obj("ScorePanel", canvas).AddComponent<ScorePanel>();
        score.scoreTxt = Kit.Txt("Score", score.transform, "0");
        // The controller keeps the coin panel as a GameObject. Its UI_Coin component is wired to
        // the "Coins" text that BuildBackground later finds by name.
        controller.UICoin = Kit.Obj("CoinPanel", canvas);
        controller.UICoin.AddComponent<UI_Coin>().txt_numCoin = Kit.Txt("Coins", controller.UICoin.transform);
        var items = Kit.Obj("ItemPanel", canvas).AddComponent<UI_Item>();
        items.txt_numItem = Kit.Txt("Items", items.transform);
        // The pause button calls the controller directly. The Resume and Quit buttons inside the
        // panel call the PausePanel component added to it.
        Kit.Btn("Pause", canvas, controller.Pause);

        // The pause panel, game-over panel, reward-video button and reward-video panel are all
        // created with false as the last argument. The score, coin and item panels are not.
        controller.pausePanel = Kit.Obj("PausePanel", canvas, false);
        var pause = controller.pausePanel.AddComponent<PausePanel>();
        Kit.Btn("Resume", controller.pausePanel.transform, pause.Resume);
        Kit.Btn("PauseQuit", controller.pausePanel.transform, pause.Quit);

        controller.gameOverPanel = Kit.Obj("GameOverPanel", canvas, false);
        Transform over = controller.gameOverPanel.transform;
        var gameOver = controller.gameOverPanel.AddComponent<GameOverPanel>();
        gameOver.txtScore = Kit.Txt("GameOverScore", over);
        gameOver.txtHiScore = Kit.Txt("HighScore", over);
        Kit.Btn("Replay", over, gameOver.Replay);
        // Quit is taken from the GameOverPanel type rather than the instance, so it is a static
        // method. Replay, Rate and Share belong to the component added above.
        Kit.Btn("Quit", over, GameOverPanel.Quit);
        Kit.Btn("Rate", over, gameOver.Rate);
        Kit.Btn("Share", over, gameOver.Share);
        // Kit.Btn returns a component, and the controller stores that component's GameObject. The
        // reward panel's two buttons report back through ClickYes and ClickNo.
        controller.rewardVideoBtn = Kit.Btn("DoubleCoins", over, controller.RewardVideoBtnClick, false).gameObject;
        controller.rewardVideoPanel = Kit.Obj("DoubleCoinsPanel", canvas, false);
        Kit.Btn("VideoYes", controller.rewardVideoPanel.transform, controller.ClickYes);
        Kit.Btn("VideoNo", controller.rewardVideoPanel.transform, controller.ClickNo);
    }

    /// <summary>Hit and skill effects and the drops; the tutorial's strikes need them too.</summary>
    public static void BuildEffects()
    {
        // The helper's slots are filled in a fixed order: six hit effects named HitEffect0 to
        // HitEffect5, then two skill effects, then one prefab per drop kind.
        var helper = Kit.Obj("SpecialEffectsHelper").AddComponent<SpecialEffectsHelper>();
        helper.effects = new ParticleSystem[6];
        for (int i = 0; i < helper.effects.Length; i++) helper.effects[i] = Particles("HitEffect" + i);
        helper.skillEffect = new[] { Particles("SkillEffect0"), Particles("SkillEffect1") };
        helper.coin = Drop("CoinDrop");
        helper.health = Drop("HealthDrop");
        helper.mana = Drop("ManaDrop");
        helper.weapon = Drop("WeaponDrop");
    }

    static ParticleSystem Particles(string name)
    {
        // Each particle object is turned into a prefab as soon as it is built, with a start
        // lifetime of 0.5 s.
        GameObject go = Kit.Obj(name);
        go.AddComponent<ParticleSystemRenderer>();
        var particles = go.AddComponent<ParticleSystem>();
        particles.startLifetime = 0.5f;
        Engine.MakePrefab(go);
        return particles;
    }

    static GameObject Drop(string name)
    {
        // All four drops share one shape: an ItemMove at speed 6 and a 0.4 by 0.4 blank sprite
        // named after the drop. The returned object is whatever Engine.MakePrefab gives back.
        var item = Kit.Obj(name).AddComponent<ItemMove>();
        item.speed = 6f;
        item.gameObject.AddComponent<SpriteRenderer>().sprite = Kit.Blank(name, 0.4f, 0.4f);
        return Engine.MakePrefab(item.gameObject);
    }

    static void BuildButtons(Transform canvas, UIController ui)
    {
        // Pair returns [Left, Right]. Its first lambda stores each cooldown image as that button's
        // foreGround. The other two pick the method each side's click runs: ThrowLeft for index 0,
        // ThrowRight for index 1. Throws cool down over 1, first and second skills over 2.
        Kit.Obj("ThrowButtons", canvas).AddComponent<ThrowButtonsControl>().throwButtons =
            Pair<ThrowButton>("Throw", canvas, 1f, (b, i) => b.foreGround = i, b => b.ThrowLeft, b => b.ThrowRight);
        var skill1Control = Kit.Obj("Skill1Buttons", canvas).AddComponent<Skill1ButtonsControl>();
        skill1Control.skillButtons = Pair<Skill1Button>("Skill1", canvas, 2f, (b, i) => b.foreGround = i, b => b.UseSkillLeft, b => b.UseSKillRight);
        var skill2Control = Kit.Obj("Skill2Buttons", canvas).AddComponent<Skill2ButtonsControl>();
        skill2Control.skillButtons = Pair<Skill2Button>("Skill2", canvas, 2f, (b, i) => b.foreGround = i, b => b.UseSkillLeft, b => b.UseSKillRight);
        // Index 0 is always the left button and index 1 the right, as Pair builds them.
        Skill1Button skill1Left = skill1Control.skillButtons[0], skill1Right = skill1Control.skillButtons[1];
        Skill2Button skill2Left = skill2Control.skillButtons[0], skill2Right = skill2Control.skillButtons[1];

        // The centre button is built alone, so its overlay and click listener are wired by hand in
        // the same way Pair wires each button of a pair.
        var center = SkillButton<SkillCenterButton>("SkillCenter", canvas, 2f);
        center.foreGround = Cooldown(center);
        center.GetComponent<Button>().onClick.AddListener(center.UseSkill);

        ui.skill1ButtonScript = skill1Control.skillButtons;
        ui.skill2ButtonScript = skill2Control.skillButtons;
        ui.skillCenterButtonScript = center;
        // Each sprite slot gets a one-element array holding the Image that SkillButton added to
        // that button.
        ui.spriteBtn1Left = new[] { skill1Left.GetComponent<Image>() };
        ui.spriteBtn1Right = new[] { skill1Right.GetComponent<Image>() };
        ui.spriteBtn2Left = new[] { skill2Left.GetComponent<Image>() };
        ui.spriteBtn2Right = new[] { skill2Right.GetComponent<Image>() };
        ui.spriteBtnCenter = new[] { center.GetComponent<Image>() };
        ui.characterHeadIcon = Kit.Add<Image>("FighterIcon", canvas);
        // One blank sprite per fighter id for each skill slot and for the head icon: 22 of each,
        // matching the 22 fighters built by Fighters.Build.
        ui.spriteBtn1LeftForCharacter = Kit.Blanks("skill1 left ", 22);
        ui.spriteBtn1RightForCharacter = Kit.Blanks("skill1 right ", 22);
        ui.spriteBtn2LeftForCharacter = Kit.Blanks("skill2 left ", 22);
        ui.spriteBtn2RightForCharacter = Kit.Blanks("skill2 right ", 22);
        ui.spriteBtnCenterForCharacter = Kit.Blanks("centre skill ", 22);
        ui.spriteHeadIconForCharacter = Kit.Blanks("head ", 22);

        // The other family's buttons are built only when the current id is 16 or more. Those are
        // the ids whose skills come from OtherFamily.
        if (DataScript.Instance.GetCurrentId() >= 16) BuildOtherFamilyButtons(canvas);

        // The button is made with no callback because the Btn_HealthItem it must call only exists
        // once AddComponent returns. The listener is added on the next line, and the component
        // starts switched off.
        ui.btnHealth = Disabled(Kit.Btn("UseHealth", canvas, null).gameObject.AddComponent<Btn_HealthItem>());
        ui.btnHealth.GetComponent<Button>().onClick.AddListener(ui.btnHealth.Use);
        // The count texts carry no script field; they are told apart by their tags, HealthButton
        // and ManaButton.
        Kit.Txt("HealthCount", ui.btnHealth.transform).tag = "HealthButton";
        ui.btnMana = Disabled(Kit.Btn("UseMana", canvas, null).gameObject.AddComponent<Btn_ManaItem>());
        ui.btnMana.GetComponent<Button>().onClick.AddListener(ui.btnMana.Use);
        Kit.Txt("ManaCount", ui.btnMana.transform).tag = "ManaButton";
        // The mana button holds five objects: both skill-1 buttons, both skill-2 buttons and the
        // centre button. Throw buttons and the other-family buttons are not in the list.
        ui.btnMana.buttons = new[] { skill1Left.gameObject, skill1Right.gameObject, skill2Left.gameObject, skill2Right.gameObject, center.gameObject };
    }

    /// <summary>The buttons of the other skill family (AbstractSkill1, 2, 3 and Centre), beside the
    /// first set: only fighters 16-21 have those skills.</summary>
    static void BuildOtherFamilyButtons(Transform canvas)
    {
        // Skill1Special uses the Skill1ButtonRight component, a 3 s cooldown and its UseSKill
        // method, wired the same way as the centre button.
        var special = SkillButton<Skill1ButtonRight>("Skill1Special", canvas, 3f);
        special.foreGround = Cooldown(special);
        special.GetComponent<Button>().onClick.AddListener(special.UseSKill);
        // These two buttons get no cooldown script. Their lambdas read AbstractSkill2.instance and
        // AbstractSkillCenter.instance at click time, not at build time, so the call goes to
        // whichever instance is set when clicked.
        Kit.Btn("Skill2Special", canvas, () => AbstractSkill2.instance.UseSkill());
        Kit.Btn("CentreSpecial", canvas, () => AbstractSkillCenter.instance.UseSkill());
        // The Skill3 pair has a 6 s cooldown, the longest of any button built here.
        Kit.Obj("Skill3Buttons", canvas).AddComponent<Skill3ButtonsControl>().skillButtons =
            Pair<Skill3Button>("Skill3", canvas, 6f, (b, i) => b.foreGround = i, b => b.UseSkillLeft, b => b.UseSKillRight);
    }

    /// <summary>A left and a right button of one kind, each with its cooldown overlay.</summary>
    static T[] Pair<T>(string name, Transform canvas, float coolTimeMax, Action<T, Image> overlay, Func<T, Action> left, Func<T, Action> right) where T : AbstractButtonSkill
    {
        // Names are the prefix plus Left or Right, so "Skill1" yields Skill1Left and Skill1Right.
        // Both sides share the same coolTimeMax.
        var pair = new[] { SkillButton<T>(name + "Left", canvas, coolTimeMax), SkillButton<T>(name + "Right", canvas, coolTimeMax) };
        // Cooldown names each overlay after its button, so Skill1Left's child is
        // Skill1LeftCooldown.
        foreach (T button in pair) overlay(button, Cooldown(button));
        // left and right are called with the button itself to get the method to run. This lets one
        // Pair serve skill types whose click methods differ in name.
        pair[0].GetComponent<Button>().onClick.AddListener(left(pair[0]));
        pair[1].GetComponent<Button>().onClick.AddListener(right(pair[1]));
        return pair;
    }

    /// <summary>A skill-style button: the skinned Image, the Button and its cooldown script.</summary>
    static T SkillButton<T>(string name, Transform parent, float coolTimeMax) where T : AbstractButtonSkill
    {
        // Kit.Btn gets a null callback because callers attach the listener once the skill
        // component exists. The Image added next is the one the UI controller's sprite arrays
        // point at.
        GameObject go = Kit.Btn(name, parent, null).gameObject;
        go.AddComponent<Image>();
        var skill = go.AddComponent<T>();
        skill.coolTimeMax = coolTimeMax;
        return skill;
    }

    static Image Cooldown(Component button)
    {
        // The overlay is a child of the button, named from the button's GameObject name.
        return Kit.Add<Image>(button.name + "Cooldown", button.transform);
    }

    static void BuildBackground(Transform canvas, UIController ui)
    {
        // Three theme sprites, each 12 by 8, one tile width per background copy.
        Sprite[] themes = { Kit.Blank("day", 12f, 8f), Kit.Blank("dusk", 12f, 8f), Kit.Blank("night", 12f, 8f) };
        GameObject tile = Kit.Obj("Background");
        tile.AddComponent<SpriteRenderer>();
        tile.AddComponent<BackgroundScript>().sprites = themes;
        var generator = Disabled(Kit.Obj("BackgroundGenerator").AddComponent<GeneratorBackgroundScript>());
        // The generator's prefab and the three starting copies all come from the same "Background"
        // tile object.
        generator.background = Engine.MakePrefab(tile);
        generator.currentBackgrounds = new System.Collections.Generic.List<GameObject>();
        // i runs -1, 0, 1, placing copies at x = -12, 0 and 12. That is one 12-unit tile width
        // apart, at z 5, behind the z-0 plane.
        for (int i = -1; i <= 1; i++)
            generator.currentBackgrounds.Add(UnityEngine.Object.Instantiate(tile, new Vector3(12f * i, 0f, 5f), Quaternion.identity));
        // The up and down colour arrays each hold three entries, as many as there are theme
        // sprites.
        generator.upTextColors = new[] { Color.white, new Color(1f, 0.9f, 0.6f, 1f), new Color(0.8f, 0.9f, 1f, 1f) };
        generator.downTextColors = new[] { new Color(0.2f, 0.2f, 0.2f, 1f), new Color(0.3f, 0.2f, 0.1f, 1f), Color.white };
        // Score and Coins come from BuildPanels. Find returns null for a missing or inactive
        // object, and GetComponent would then fail, so the panels must already exist and be
        // active.
        generator.upTexts = new[] { GameObject.Find("Score").GetComponent<Text>() };
        generator.downTexts = new[] { GameObject.Find("Coins").GetComponent<Text>() };
        ui.generatorBackgroundScript = generator;
    }
}

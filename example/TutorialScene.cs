/*
 * Scene 2, the tutorial, built as Unity would load it: TutorialControler with its five enemies
 * (the first active, the last one isLastEnemy), the tutorial text and its strings, the pointing
 * hand and its two points, the finish panel, the right Skill2Button it enables, and a fighter with
 * PlayerControlerInTutorial and its second skill. The score panel and a disabled spawner receive
 * the kills that the enemies' code reports.
 */
using UnityEngine;
using UnityEngine.UI;

public static class TutorialScene
{
    /// <summary>
    /// There are eleven lines. Texts[0] is put into the tutorial text at build time, and the whole
    /// array goes to TutorialControler as tutorialtxtString.
    /// </summary>
    static readonly string[] Texts =
    {
        "Enemies come from both sides!",
        "Tap the right side to strike!",
        "Great!",
        "Now tap the left side!",
        "Well done!",
        "Tap the right side!",
        "It teleported! Tap the other side!",
        "Nice!",
        "Tap the right side!",
        "Here comes the last one...",
        "Use your skill to finish it!",
    };

    public static void Build()
    {
        Kit.Persistent();
        Transform canvas = Kit.Obj("Canvas").transform;
        // TutorialControler sits on its own root object outside the canvas, and every other object
        // built here is wired into its fields.
        var tutorial = Kit.Obj("TutorialControler").AddComponent<TutorialControler>();
        tutorial.tutorialtxtString = Texts;
        tutorial.tutorialText = Kit.Txt("TutorialText", canvas, Texts[0]);
        tutorial.tutorialHand = Kit.Obj("Hand", canvas, false);
        tutorial.tutorialHandPointRight = Kit.Obj("HandPointRight", canvas).transform;
        // The two hand points mirror each other at x = 3 and x = -3, the same sides the enemies
        // come from, though at y = 1 rather than the enemies' -1.
        tutorial.tutorialHandPointRight.position = new Vector3(3f, 1f, 0f);
        tutorial.tutorialHandPointLeft = Kit.Obj("HandPointLeft", canvas).transform;
        tutorial.tutorialHandPointLeft.position = new Vector3(-3f, 1f, 0f);
        tutorial.finishPanel = Kit.Obj("FinishPanel", canvas, false);
        Kit.Btn("Ready", tutorial.finishPanel.transform, tutorial.Ready);
        Kit.Btn("PlayAgain", tutorial.finishPanel.transform, tutorial.PlayAgain);

        // Both skill buttons go to Skill2ButtonsControl. Only the right one is active, gets a
        // click listener and is handed to the tutorial; the left one stays inactive with no
        // listener.
        var control = Kit.Obj("Skill2Buttons", canvas).AddComponent<Skill2ButtonsControl>();
        Skill2Button left = Skill2Button("Skill2Left", canvas, false);
        Skill2Button right = Skill2Button("Skill2Right", canvas, true);
        right.GetComponent<Button>().onClick.AddListener(right.UseSKillRight);
        control.skillButtons = new[] { left, right };
        tutorial.skillBtnRight = right;

        var score = Kit.Obj("ScorePanel", canvas).AddComponent<ScorePanel>();
        score.scoreTxt = Kit.Txt("Score", score.transform, "0");
        // The Spawner is disabled, so the engine's Start and Update passes, which require
        // isActiveAndEnabled, skip it.
        Kit.Obj("Spawner").AddComponent<Spawner>().enabled = false;
        BattleScene.BuildEffects();

        var player = Fighters.Body<PlayerControlerInTutorial>("Fighter", null);
        var dash = player.gameObject.AddComponent<SkillFastMove>();
        dash.skillName = "Skill2";
        dash.skillMoveSpeed = 10f;
        dash.skillAttackLength = 1.5f;
        dash.delayToReturnIdle = 0.2f;
        // Skill2 lasts 0.6 s, with StartMove at 0.1, FinishMove at 0.5 and
        // AutoReturnIdleAfterSkill2 at 0.6, its very end. Each event string is a time followed by
        // a method name.
        Kit.Anim(player.gameObject, Fighters.Moves(Kit.Clip("Skill2", 0.6f, "0.1 StartMove", "0.5 FinishMove", "0.6 AutoReturnIdleAfterSkill2")));
        // The fighter is set active only after its skill component and animation clips are in
        // place.
        player.gameObject.SetActive(true);

        tutorial.enemies = new[]
        {
            Enemy<EnemyInTutorial>("Enemy1", "right", 1).gameObject,
            Enemy<EnemyInTutorial>("Enemy2", "left", 1).gameObject,
            Enemy<TeleportEnemyInTutorial>("Enemy3", "right", 2).gameObject,
            Enemy<EnemyInTutorial>("Enemy4", "right", 1).gameObject,
            Enemy<EnemyInTutorial>("Enemy5", "right", 1).gameObject,
        };
        // Only Enemy1 starts active, because Enemy creates every enemy inactive.
        tutorial.enemies[0].SetActive(true);
        // Index 4 is Enemy5. GetComponent<EnemyInTutorial> finds it because T was EnemyInTutorial
        // for that call.
        tutorial.enemies[4].GetComponent<EnemyInTutorial>().isLastEnemy = true;
    }

    /// <summary>A Skill2Button with its cooldown overlay; it waits for the tutorial to enable it.</summary>
    static Skill2Button Skill2Button(string name, Transform canvas, bool active)
    {
        var button = Kit.Btn(name, canvas, null, active).gameObject.AddComponent<Skill2Button>();
        // Both buttons get coolTimeMax 1000, and each has a child Image named after it plus
        // "Cooldown" as its overlay.
        button.coolTimeMax = 1000f;
        button.foreGround = Kit.Add<Image>(name + "Cooldown", button.transform);
        return button;
    }

    /// <summary>An inactive enemy that walks from its side toward the fighter and stops near it.</summary>
    static T Enemy<T>(string name, string side, int health) where T : EnemyInTutorial
    {
        GameObject go = Kit.Obj(name, null, false);
        go.tag = "Enemy";
        // Any side other than "right" places the enemy at x = -7. Right-side enemies start at x =
        // 7 and are turned 180 degrees about Y, so they face the opposite way.
        go.transform.position = new Vector3(side == "right" ? 7f : -7f, -1f, 0f);
        if (side == "right") go.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        go.AddComponent<SpriteRenderer>().sprite = Kit.Blank(name, 1f, 2f);
        go.AddComponent<Rigidbody2D>().isKinematic = true;
        // The collider matches the 1 by 2 blank sprite.
        go.AddComponent<BoxCollider2D>().size = new Vector2(1f, 2f);
        go.AddComponent<DetectorCollision>();
        go.AddComponent<ItemDrop>();
        var enemy = go.AddComponent<T>();
        enemy.health = health;
        enemy.moveSpeed = 2.5f;
        enemy.attackLength = 1.5f;
        enemy.isRunning = true;
        enemy.timeFloat = 0.6f;
        enemy.floatSpeed = 0.1f;
        enemy.SetSide(side);
        // For a plain EnemyInTutorial the as-cast gives null, so only Enemy3 gets teleportDistance
        // and FLOAT_COOLDOWN.
        var teleporter = enemy as TeleportEnemyInTutorial;
        if (teleporter != null)
        {
            teleporter.teleportDistance = 2f;
            teleporter.FLOAT_COOLDOWN = 0.6f;
        }
        // Every enemy gets all six clips, whether it teleports or not. Dying fires Remove at its
        // start, and Teleport fires Teleport at its end (0.4 of 0.4 s). Appear fires
        // ChangeTagToAppear at 0 and SetNonTeleporting at its end.
        Kit.Anim(go,
            Kit.Loop("Running", 0.6f),
            Kit.Loop("Idle", 1f),
            Kit.Clip("GetHit", 0.3f),
            Kit.Clip("Dying", 0.8f, "0 Remove"),
            Kit.Clip("Teleport", 0.4f, "0.4 Teleport"),
            Kit.Clip("Appear", 0.4f, "0 ChangeTagToAppear", "0.4 SetNonTeleporting"));
        return enemy;
    }
}

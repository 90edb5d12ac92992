/*
 * The enemy prefabs of the battle scene, as the assets would hold them: the nine enemy types the
 * spawner draws from (types 1 to 9), the boss, and AutExplosionSkill, the shot that RobotEnemy
 * and a skilled EnemyScript fire. Each has its clips, with the animation events its code needs.
 */
using System.Linq;
using UnityEngine;

public static class Enemies
{
    /// <summary>
    /// The array order is the spawner's order: Soldier at index 0 through Robot at index 8. Only
    /// the Gunner, through Melee, and the Robot receive the shared shot.
    /// </summary>
    public static GameObject[] Types(GameObject shot)
    {
        return new[]
        {
            Melee(Enemy<EnemyScript>("Soldier", 1, 2f), null),
            Melee(Enemy<EnemyScript>("Gunner", 2, 1.8f), shot),
            Long(Enemy<LongAttacker>("Lancer", 1, 2.2f)),
            Pullback(Enemy<PullbackableEnemy>("Brute", 2, 1.6f)),
            Teleporter(Enemy<TeleportableEnemy>("Phantom", 2, 2f)),
            Appearing(Enemy<AppearableEnemy>("Ghost", 1, 2f), 0.5f),
            Appearing(Enemy<AppearableEnemy>("Wraith", 2, 2.2f), 0.3f),
            Fast(Enemy<FastAttackEnemy>("Striker", 1, 2f)),
            Robot(shot),
        };
    }

    /// <summary>
    /// Every type built here starts from the same timing, stun and pullback values. Boss overrides
    /// several of them afterwards, and Robot does not come through here at all.
    /// </summary>
    static T Enemy<T>(string name, int health, float speed) where T : EnemyScript
    {
        // Body adds the tag, physics parts, detector and drops before the enemy script goes on, so
        // they already exist when it is added.
        GameObject go = Body(name);
        var enemy = go.AddComponent<T>();
        enemy.health = health;
        enemy.moveSpeed = speed;
        enemy.attackLength = 0.8f;
        enemy.attackNames = new[] { "Attack" };
        enemy.smallDelayAfterAttack = 0.5f;
        enemy.delayToReturnIdle = 0.6f;
        enemy.MAX_STUN_COOLDOWN = 0.5f;
        enemy.deltaXPullback = 1f;
        enemy.speedPullBack = 8f;
        enemy.delayAfterSkill = 0.6f;
        enemy.isRunning = true;
        return enemy;
    }

    /// <summary>A kinematic body with its collider, ray detector, drops and renderer.</summary>
    static GameObject Body(string name)
    {
        GameObject go = Kit.Obj(name);
        go.tag = "Enemy";
        go.AddComponent<SpriteRenderer>().sprite = Kit.Blank(name, 1f, 2f);
        // A kinematic body is moved only by script, not by gravity or forces.
        go.AddComponent<Rigidbody2D>().isKinematic = true;
        go.AddComponent<BoxCollider2D>().size = new Vector2(1f, 2f);
        go.AddComponent<DetectorCollision>();
        var drop = go.AddComponent<ItemDrop>();
        // The drop values are fractions: 0.05 life, 0.1 mana, 0.6 coin and 0.7 weapon. Coin value
        // starts at 5, which Boss raises to 50.
        drop.percentLife = 0.05f;
        drop.percentMana = 0.1f;
        drop.percentCoin = 0.6f;
        drop.percentWeapon = 0.7f;
        drop.coinValue = 5;
        return go;
    }

    /// <summary>
    /// Returns the five shared clips first, then any extras in the order given. Each event string
    /// pairs a time in seconds with a method name: Attack calls CastAttack at 0.25 s of its 0.5 s
    /// clip, and Dying calls Remove at its start.
    /// </summary>
    static AnimationClip[] Common(params AnimationClip[] more)
    {
        var clips = new[]
        {
            Kit.Loop("Running", 0.6f),
            Kit.Loop("Idle", 1f),
            Kit.Clip("Attack", 0.5f, "0.25 CastAttack"),
            Kit.Clip("GetHit", 0.3f),
            Kit.Clip("Dying", 0.8f, "0 Remove"),
        };
        // With no extras, the result is just the five shared clips.
        var all = new AnimationClip[clips.Length + more.Length];
        clips.CopyTo(all, 0);
        more.CopyTo(all, clips.Length);
        return all;
    }

    static GameObject Prefab(Component enemy, params AnimationClip[] clips)
    {
        // Clips are attached before the object becomes a prefab, so the prefab carries them.
        Kit.Anim(enemy.gameObject, clips);
        return Engine.MakePrefab(enemy.gameObject);
    }

    static GameObject Melee(EnemyScript enemy, GameObject shot)
    {
        // Only a Melee enemy given a shot gets hasSkill, the shot and a ShotPoint child. Soldier
        // passes null and keeps the defaults, yet both still get the Skill clip, whose event calls
        // Shoot at 0.3 s.
        if (shot != null)
        {
            enemy.hasSkill = true;
            enemy.skillObject = shot;
            enemy.spawmSkillPoint = Kit.Obj("ShotPoint", enemy.transform).transform;
        }
        return Prefab(enemy, Common(Kit.Clip("Skill", 0.6f, "0.3 Shoot")));
    }

    static GameObject Long(LongAttacker enemy)
    {
        // originalAttackLength equals the 0.8 attackLength that Enemy<T> sets.
        enemy.originalAttackLength = 0.8f;
        return Prefab(enemy, Common(Kit.Clip("Stop", 0.3f)));
    }

    static GameObject Pullback(PullbackableEnemy enemy)
    {
        enemy.xForce = 220f;
        enemy.yForce = 300f;
        enemy.hasRandomPullBackRange = true;
        return Prefab(enemy, Common());
    }

    static GameObject Teleporter(TeleportableEnemy enemy)
    {
        enemy.teleportDistance = 2.5f;
        enemy.FLOAT_COOLDOWN = 0.6f;
        enemy.floatSpeed = 0.12f;
        enemy.xForce = 220f;
        enemy.yForce = 300f;
        // Appear fires two events, one at its start and one at its 0.4 s end.
        return Prefab(enemy, Common(
            Kit.Clip("Teleport", 0.4f, "0.4 Teleport"),
            Kit.Clip("Appear", 0.4f, "0 ChangeTagToAppear", "0.4 SetNonTeleporting")));
    }

    static GameObject Appearing(AppearableEnemy enemy, float percentSkillAttack)
    {
        enemy.percent_skill_attack = percentSkillAttack;
        AnimationClip[] clips = Common(
            Kit.Clip("Appear", 0.5f, "0 MakeTeleportSound", "0.5 Appear"),
            Kit.Clip("SkillAttack", 0.6f, "0.3 CastAttack", "0.6 FinishSkillAttack"));
        // OrderBy on a bool puts false first. The Appear clip is the only one whose key is false,
        // so it moves to index 0, and OrderBy's stable sort keeps the other clips in order.
        return Prefab(enemy, clips.OrderBy(c => c.name != "Appear").ToArray());
    }

    static GameObject Fast(FastAttackEnemy enemy)
    {
        enemy.fastAttackSpeed = 9f;
        enemy.originalAttackLength = 0.4f;
        // The fast attacker's ray starts at its own transform.
        enemy.rayOrigion = enemy.transform;
        return Prefab(enemy, Common(Kit.Clip("PrepareFastAttack", 0.5f, "0.5 FastAttack"), Kit.Loop("FastAttack", 0.4f)));
    }

    static GameObject Robot(GameObject shot)
    {
        // Robot builds its body directly and sets its own values, so none of Enemy<T>'s defaults
        // apply. Its clips have no Attack state, and its Dying clip calls RemoveRobot at its end
        // instead of Remove at its start.
        GameObject go = Body("Robot");
        var robot = go.AddComponent<RobotEnemy>();
        robot.moveSpeed = 1.5f;
        robot.isRunning = true;
        robot.smallDelayAfterAttack = 1f;
        robot.delayToReturnIdle = 1.5f;
        robot.floatSpeed = 0.1f;
        robot.timeFloat = 0.6f;
        robot.skillObject = shot;
        // One ShotPoint child is both the ray origin and the shot's spawn point.
        robot.rayOrigion = robot.spawmSkillPoint = Kit.Obj("ShotPoint", go.transform).transform;
        robot.boundOfObject = go.GetComponent<BoxCollider2D>();
        return Prefab(robot,
            Kit.Loop("Running", 0.6f),
            Kit.Loop("Idle", 1f),
            Kit.Clip("SkillAttack", 0.8f, "0.4 Shoot"),
            Kit.Clip("GetHit", 0.3f),
            Kit.Clip("Dying", 0.8f, "0.8 RemoveRobot"));
    }

    /// <summary>The shot: it flies toward the player and explodes on the player or a skill.</summary>
    public static GameObject Shot()
    {
        // Unlike an enemy body, the shot gets no rigidbody. It is still tagged Enemy.
        GameObject go = Kit.Obj("Shot");
        go.tag = "Enemy";
        go.AddComponent<SpriteRenderer>().sprite = Kit.Blank("Shot", 0.5f, 0.5f);
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        go.AddComponent<DetectorCollision>();
        var shot = go.AddComponent<AutExplosionSkill>();
        shot.moveSpeedX = 4f;
        shot.attackLength = 0.4f;
        shot.rayOrigion = go.transform;
        // Explosion calls Remove at 0.5 s, the end of its clip.
        return Prefab(shot, Kit.Loop("Fly", 0.4f), Kit.Clip("Explosion", 0.5f, "0.5 Remove"));
    }

    public static GameObject Boss(GameObject shot)
    {
        // Boss starts from Enemy<T> with 20 health. The shared 0.8 s attack length, 0.6 s delays
        // and 0.5 s stun cooldown are then replaced below.
        var boss = Enemy<Boss>("Boss", 20, 1.8f);
        GameObject go = boss.gameObject;
        // Body's 1 by 2 collider is widened to 1.4 by 2.4 after the fact.
        go.GetComponent<BoxCollider2D>().size = new Vector2(1.4f, 2.4f);
        // origionalMoveSpeed repeats the 1.8 given to Enemy<T>.
        boss.origionalMoveSpeed = 1.8f;
        boss.fastMoveSpeed = 3.5f;
        boss.moveName = "Running";
        boss.attackLength = 1f;
        boss.skillAttackLength = 3.5f;
        boss.delayToReturnIdle = 0.8f;
        boss.delayAfterSkill = 0.8f;
        boss.MAX_STUN_COOLDOWN = 0f;
        boss.DELAY_SKILL = 2f;
        boss.MaxHitCanGet = 3;
        boss.longPullbackDistance = 3f;
        boss.fastSpeedPullBack = 10f;
        boss.origionalY = -1f;
        boss.xForce = 220f;
        boss.yForce = 300f;
        boss.canGetHit = true;
        boss.skillObject = shot;
        boss.spawmSkillPoint = Kit.Obj("ShotPoint", go.transform).transform;
        // ItemDrop was added by Body with a coin value of 5; the boss raises it to 50.
        go.GetComponent<ItemDrop>().coinValue = 50;
        // Teleport and TeleportEscape each fire two events at the same 0.4 s mark, their clip end.
        return Prefab(boss, Common(
            Kit.Loop("FastMove", 0.4f),
            Kit.Clip("Skill", 0.8f, "0.4 Shoot"),
            Kit.Clip("Teleport", 0.4f, "0.4 Teleport", "0.4 Appear"),
            Kit.Clip("TeleportEscape", 0.4f, "0.4 TeleportEscape", "0.4 Appear"),
            Kit.Clip("TeleportAttack", 0.6f, "0.2 TeleportAttack", "0.4 CastAttack")));
    }
}

/*
 * The 22 fighters of the battle scene, as the fighter prefabs held them: each tagged Player and
 * inactive until UIController activates the chosen one, with its controller, skills, items, blink,
 * health bar, miss animation, throw point and thrown item, and the clips whose animation events
 * make each move run through to its end.
 */
using System.Linq;
using UnityEngine;

public static class Fighters
{
    public static GameObject[] Build(Transform parent)
    {
        GameObject knife = ThrownItem<ThrowItem>("Knife", false);
        GameObject bomb = ThrownItem<StrongThrowItem>("Bomb", true);
        var fighters = new GameObject[22];
        for (int id = 0; id < fighters.Length; id++)
            fighters[id] = Fighter(id, parent, id % 2 == 0 ? knife : bomb);
        return fighters;
    }

    static GameObject Fighter(int id, Transform parent, GameObject thrown)
    {
        PlayerController player = Body<PlayerController>("Fighter" + id, parent);
        GameObject go = player.gameObject;
        player.throwItem = thrown;
        go.AddComponent<HealthItem>().effect = Effect("HealEffect", go.transform);
        go.AddComponent<ManaItem>().effect = Effect("ManaEffect", go.transform);
        go.AddComponent<BlinkScript>();
        go.AddComponent<Skill1>().skillName = "Skill1";
        go.AddComponent<Skill2>().skillName = "Skill2";
        go.AddComponent<SkillCenter>().skillName = "SkillCenter";
        go.GetComponent<Skill1>().delayToReturnIdle = go.GetComponent<Skill2>().delayToReturnIdle = 0.2f;
        go.GetComponent<SkillCenter>().delayToReturnIdle = 0.2f;
        Kit.Anim(go, Moves(
            Kit.Clip("Skill1", 0.8f, "0.8 AutoReturnIdleAfterSkill1"),
            Kit.Clip("Skill2", 0.8f, "0.8 AutoReturnIdleAfterSkill2"),
            Kit.Clip("SkillCenter", 1.2f, "1.2 AutoReturnIdleAfterSkillCenter")));
        return go;
    }

    /// <summary>A fighter's body, tagged Player and inactive, with its controller and the parts
    /// the controller reads: renderer, kinematic body, collider, ray detector, health bar, miss
    /// animation and throw point.</summary>
    public static T Body<T>(string name, Transform parent) where T : PlayerController
    {
        GameObject go = Kit.Obj(name, parent, false);
        go.tag = "Player";
        go.transform.position = new Vector3(0f, -1f, 0f);
        go.AddComponent<SpriteRenderer>().sprite = Kit.Blank(name, 1f, 2f);
        go.AddComponent<Rigidbody2D>().isKinematic = true;
        go.AddComponent<BoxCollider2D>().size = new Vector2(1f, 2f);
        go.AddComponent<DetectorCollision>();

        var player = go.AddComponent<T>();
        player.canGetHit = true;
        player.moveSpeed = 15f;
        player.distanceMove = 3f;
        player.attackLength = 1.5f;
        player.maxTypeAttack = 3;
        player.deltaXMoveAfterAtk = 0.3f;
        player.floatSpeed = 0.2f;
        player.FLOAT_COOLDOWN = 0.6f;
        player.timeFloat = 0.6f;
        player.superMoveSpeed = 20f;
        player.superAtkLength = 2f;
        player.superDistanceMove = 4f;
        player.superAtkDamage = 2;
        player.healthBar = Kit.Obj("HealthBar", go.transform);
        player.missAnimation = Kit.Obj("Miss", go.transform, false);
        player.missAnimation.AddComponent<MissAnimationScript>();
        Kit.Anim(player.missAnimation, Kit.Clip("Miss", 0.4f, "0.4 Disable"));
        player.throwPosition = Kit.Obj("ThrowPoint", go.transform).transform;
        player.throwPosition.localPosition = new Vector3(0.6f, 0.2f, 0f);
        return player;
    }

    /// <summary>The moves every fighter has, then its own skill states.</summary>
    public static AnimationClip[] Moves(params AnimationClip[] skills)
    {
        var moves = new[]
        {
            Kit.Loop("Idle", 1f, "0 PreventIsUsingSkillTrueWhenIdle"),
            Kit.Loop("Move", 0.3f),
            Kit.Clip("Attack1", 0.3f, "0.1 CastAttack"),
            Kit.Clip("Attack2", 0.3f, "0.1 CastAttack"),
            Kit.Clip("Attack3", 0.3f, "0.1 CastAttack"),
            Kit.Clip("Throw", 0.3f, "0.1 ThrowItem"),
            Kit.Clip("Dying", 1f),
        };
        return moves.Concat(skills).ToArray();
    }

    /// <summary>A one-shot effect that hides itself when its clip ends.</summary>
    static GameObject Effect(string name, Transform parent)
    {
        GameObject effect = Kit.Obj(name, parent, false);
        effect.AddComponent<EffectOneTime>();
        Kit.Anim(effect, Kit.Clip(name, 0.5f, "0.5 Hide"));
        return effect;
    }

    static GameObject ThrownItem<T>(string name, bool explodes) where T : ThrowItem
    {
        GameObject go = Kit.Obj(name);
        go.AddComponent<SpriteRenderer>().sprite = Kit.Blank(name, 0.5f, 0.5f);
        var collider = go.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(0.5f, 0.5f);
        collider.isTrigger = true;
        var item = go.AddComponent<T>();
        item.moveSpeedX = 12f;
        item.hasExplosionEffect = explodes;
        Kit.Anim(go, Kit.Loop("Fly", 0.3f), Kit.Clip("Explosion", 0.4f, "0.2 Dissapear", "0.4 RemoveObject"));
        return Engine.MakePrefab(go);
    }
}

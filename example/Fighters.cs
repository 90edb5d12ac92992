/*
 * The 22 fighters of the battle scene (ids 0-21, CharacterSystem's order), as the fighter prefabs
 * held them: each tagged Player and inactive until UIController activates the chosen one, with
 * its own controller, its first, second and centre skill, the skill objects those fire, show or
 * spawn (tagged Skill), and the clips whose animation events make each move run to its end.
 * Fighters 16-21 use the other skill family (AbstractSkill1, 2, 3 and Centre, with their own
 * buttons); they carry the base Skill1, Skill2 and SkillCenter as well, so that the first set of
 * buttons and the fighter's death find them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Fighters
{
    public static GameObject[] Build(Transform parent)
    {
        // Two thrown-item prefabs are shared by all fighters: even ids get the knife and odd ids
        // the bomb, so id 3 gets the bomb.
        GameObject knife = ThrownItem<ThrowItem>("Knife", false);
        GameObject bomb = ThrownItem<StrongThrowItem>("Bomb", true);
        var fighters = new GameObject[22];
        for (int id = 0; id < fighters.Length; id++)
            fighters[id] = Fighter(id, parent, id % 2 == 0 ? knife : bomb);
        return fighters;
    }

    /// <summary>One fighter's prefab: the parts every fighter has, then its own classes.</summary>
    static GameObject Fighter(int id, Transform parent, GameObject thrown)
    {
        string name = "Fighter" + id;
        PlayerController player;
        GameObject root;
        // Ids 3, 5, 7 and 8 get a controller subclass with its own extra settings. All other ids
        // use PlayerController. Body has already set the shared values before these extras are
        // applied.
        switch (id)
        {
            case 3:
                player = Body<AutoDefPlayerController>(name, parent);
                ((AutoDefPlayerController)player).percentUseSpecialSkill = 0.5f;
                break;
            case 5:
                player = Body<FastMovePlayer>(name, parent);
                ((FastMovePlayer)player).distanceFastMove = 4f;
                ((FastMovePlayer)player).fastMoveSpeed = 20f;
                break;
            case 7:
                // Fighter 7 alone has a wrapper: a "Fighter7" object at y -1 with its own 1 by 2
                // collider. The body "Fighter7Body" sits under it and is switched on, so the
                // wrapper's state decides whether the fighter shows.
                GameObject mover = Kit.Obj(name, parent, false);
                mover.transform.position = new Vector3(0f, -1f, 0f);
                mover.AddComponent<BoxCollider2D>().size = new Vector2(1f, 2f);
                player = Body<PlayerControler2>(name + "Body", mover.transform);
                player.gameObject.SetActive(true);
                ((PlayerControler2)player).rayOrigion = player.transform;
                break;
            case 8:
                var fast = Body<FastMovePlayerControler>(name, parent);
                fast.moveSpeed = 8f;
                fast.distanceMove = 1f;
                fast.attackLength = 0.8f;
                fast.redColor = new Color32(255, 80, 80, 255);
                fast.yellowColor = new Color32(255, 230, 120, 255);
                player = fast;
                break;
            default:
                player = Body<PlayerController>(name, parent);
                break;
        }
        // The returned root is the wrapper for fighter 7 and the body itself for every other id.
        // go is always the body, and it receives every component added below.
        root = id == 7 ? player.transform.parent.gameObject : player.gameObject;
        GameObject go = player.gameObject;
        player.throwItem = thrown;
        // The heal and mana effects are children of the body, built by Effect.
        go.AddComponent<HealthItem>().effect = Effect("HealEffect", go.transform);
        go.AddComponent<ManaItem>().effect = Effect("ManaEffect", go.transform);
        go.AddComponent<BlinkScript>();
        go.AddComponent<SkillSoundEffectHelper>();
        // SkillPoint must exist before any skill is added. FirstSkill, CentreSkill, OtherFamily
        // and Helped all look it up with transform.Find.
        Point(go, "SkillPoint", 1f);
        var helper = go.AddComponent<SkillHelper>();
        // The arrays start empty rather than null because Helped grows them with Concat.
        helper.objects = new GameObject[0];
        helper.transforms = new Transform[0];

        var clips = new List<AnimationClip>(Moves());
        // Ids 0 to 15 get one skill per slot from the first family. Ids 16 to 21 get the plain
        // base skills plus the other family.
        if (id < 16)
        {
            clips.AddRange(FirstSkill(id, go));
            clips.AddRange(SecondSkill(id, go));
            clips.AddRange(CentreSkill(id, go));
        }
        else
        {
            clips.AddRange(BaseSkills(go));
            clips.AddRange(OtherFamily(id, go));
        }
        // Fighters 5 and 8, the two fast-move controllers, also get a FastMove loop. Fighter 13
        // gets its own FastMove from CentreSkill.
        if (id == 5 || id == 8) clips.Add(Kit.Loop("FastMove", 0.3f));
        // All clips reach the body in one Kit.Anim call: the seven moves first, then the skill
        // clips in slot order.
        Kit.Anim(go, clips.ToArray());
        return root;
    }

    // ----- the parts every fighter has -----

    /// <summary>A fighter's body, tagged Player and inactive, with its controller and the parts
    /// the controller reads: renderer, kinematic body, collider, ray detector, health bar, miss
    /// animation and throw point.</summary>
    public static T Body<T>(string name, Transform parent) where T : PlayerController
    {
        // Every body starts at (0, -1, 0), the same height as the spawn points and edge markers.
        GameObject go = Kit.Obj(name, parent, false);
        go.tag = "Player";
        go.transform.position = new Vector3(0f, -1f, 0f);
        go.AddComponent<SpriteRenderer>().sprite = Kit.Blank(name, 1f, 2f);
        go.AddComponent<Rigidbody2D>().isKinematic = true;
        go.AddComponent<BoxCollider2D>().size = new Vector2(1f, 2f);
        go.AddComponent<DetectorCollision>();

        // The controller is added after the renderer, rigidbody, collider and detector, so those
        // already exist on the object.
        var player = go.AddComponent<T>();
        player.canGetHit = true;
        // Normal and super values come in pairs: move distance 3 at speed 15 becomes 4 at 20 in
        // super, and attack length 1.5 becomes 2, with super damage 2.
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
        // The miss child calls Disable at 0.4 s, the end of its only clip.
        Kit.Anim(player.missAnimation, Kit.Clip("Miss", 0.4f, "0.4 Disable"));
        // The throw point sits at local (0.6, 0.2). The SkillPoint added later sits further out at
        // (1, 0.2).
        player.throwPosition = Point(go, "ThrowPoint", 0.6f);
        return player;
    }

    /// <summary>The moves every fighter has, then its own skill states.</summary>
    public static AnimationClip[] Moves(params AnimationClip[] skills)
    {
        // Each attack casts its hit at 0.1 s of a 0.3 s clip, and Throw calls ThrowItem at the
        // same moment.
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
        // Concat keeps order, so the seven moves always come before any skill clips. Fighter calls
        // this with no arguments.
        return moves.Concat(skills).ToArray();
    }

    static Transform Point(GameObject fighter, string name, float x)
    {
        Transform point = Kit.Obj(name, fighter.transform).transform;
        // Points differ only in x. A negative x, as for SusanooLeft, puts the point on the
        // opposite side of the body's local origin.
        point.localPosition = new Vector3(x, 0.2f, 0f);
        return point;
    }

    /// <summary>A one-shot effect that hides itself when its clip ends.</summary>
    static GameObject Effect(string name, Transform parent, bool unscaled = false, params string[] events)
    {
        // The effect is created with false and gets EffectOneTime. A Hide event at 0.5 s, the
        // clip's end, is appended after the caller's events.
        GameObject effect = Kit.Obj(name, parent, false);
        effect.AddComponent<EffectOneTime>();
        // When unscaled, the animator runs on unscaled time and keeps playing whatever
        // Time.timeScale is, and a SkillHelper is added as well. The dash callers pair this with a
        // NormalTimeScale event at 0.5 s.
        if (unscaled) effect.AddComponent<SkillHelper>();
        Kit.Anim(effect, Kit.Clip(name, 0.5f, events.Concat(new[] { "0.5 Hide" }).ToArray()))
            .updateMode = unscaled ? AnimatorUpdateMode.UnscaledTime : AnimatorUpdateMode.Normal;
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
        // Both thrown items fly at 12 on x, and only the bomb has hasExplosionEffect. Their
        // Explosion clip calls Dissapear at 0.2 s and RemoveObject at its 0.4 s end.
        item.moveSpeedX = 12f;
        item.hasExplosionEffect = explodes;
        Kit.Anim(go, Kit.Loop("Fly", 0.3f), Kit.Clip("Explosion", 0.4f, "0.2 Dissapear", "0.4 RemoveObject"));
        return Engine.MakePrefab(go);
    }

    // ----- skill objects -----

    /// <summary>A skill object: blank art, a trigger collider, tagged Skill, with its script.</summary>
    static T SkillObject<T>(string name, Transform parent, float width = 1f) where T : Component
    {
        // The last argument is parent == null: standalone skill objects get true, and children of
        // a fighter or root get false. Callers that need a child shown call SetActive(true)
        // themselves, as Beam's body, the TriParts and the Kame parts do.
        GameObject go = Kit.Obj(name, parent, parent == null);
        go.tag = "Skill";
        go.AddComponent<SpriteRenderer>().sprite = Kit.Blank(name, width, 1f);
        var box = go.AddComponent<BoxCollider2D>();
        // The collider is as wide as the sprite but 1.6 high, whatever the sprite's height of 1.
        box.size = new Vector2(width, 1.6f);
        box.isTrigger = true;
        return go.AddComponent<T>();
    }

    static GameObject Prefab(Component c, params AnimationClip[] clips)
    {
        // With no clips, nothing is animated here, as for the KameWave, the arrow and the small
        // blast.
        if (clips.Length > 0) Kit.Anim(c.gameObject, clips);
        return Engine.MakePrefab(c.gameObject);
    }

    /// <summary>Adds an object for the fighter's SkillHelper; returns its index.</summary>
    static string Helped(GameObject fighter, GameObject obj)
    {
        // objects and transforms grow in step, so index i of one always goes with index i of the
        // other. The transform is always the fighter's SkillPoint.
        var helper = fighter.GetComponent<SkillHelper>();
        helper.objects = helper.objects.Concat(new[] { obj }).ToArray();
        helper.transforms = helper.transforms.Concat(new[] { fighter.transform.Find("SkillPoint") }).ToArray();
        // The returned index becomes the last word of an animation event. The first object helped
        // on a fighter gives "0", as in "0.3 SumonDestroyableObject 0"; a second call on the same
        // fighter gives "1".
        return (helper.objects.Length - 1).ToString();
    }

    static GameObject Wave()
    {
        // With a null parent, the wave is a standalone prefab that moves at 10.
        var wave = SkillObject<SkillObject>("KameWave", null);
        wave.moveSpeed = 10f;
        return Prefab(wave);
    }

    static GameObject Beam()
    {
        GameObject root = Kit.Obj("Beam");
        root.tag = "Skill";
        // The body is a child of the root, so it is switched on by hand. Its origin is the root,
        // and BeamEnd is its sibling under the same root.
        var body = SkillObject<KameSkillObject>("BeamBody", root.transform);
        body.gameObject.SetActive(true);
        body.speed = 0.15f;
        body.maxSize = 6f;
        body.origionPosition = root.transform;
        body.kameEnd = Kit.Obj("BeamEnd", root.transform);
        return Engine.MakePrefab(root);
    }

    static GameObject Ball<T>(string name, Action<T> set) where T : Component
    {
        // set runs on the ball's script before the prefab is made, so each caller's speeds are
        // baked into the prefab.
        var ball = SkillObject<T>(name, null);
        set(ball);
        // Every ball shares one explosion: a sound at 0, Dissapear at 0.4 and RemoveObject at 0.6.
        return Prefab(ball, Kit.Loop("Fly", 0.4f), Kit.Clip("Explosion", 0.6f, "0 MakeExplosionSound", "0.4 Dissapear", "0.6 RemoveObject"));
    }

    /// <summary>A reusable child that is shown, moves or strikes, and hides at the end of its clip.</summary>
    static T Shown<T>(GameObject fighter, string name, float length, params string[] events) where T : Component
    {
        // The object is a child of the fighter and is reused, not made into a prefab. The given
        // events are its only events, so callers end them with Hide.
        T obj = SkillObject<T>(name, fighter.transform);
        Kit.Anim(obj.gameObject, Kit.Clip(name, length, events));
        return obj;
    }

    // ----- first family -----

    static AnimationClip[] FirstSkill(int id, GameObject go)
    {
        // Ids 0, 7 and 12 match no case and fall to the default Skill1, which summons a KameWave
        // through the helper.
        switch (id)
        {
            case 1: case 4: case 13:
                var frieza = go.AddComponent<FrizeaSkill2>();
                frieza.skillName = "DeathBall";
                frieza.skillTransform = go.transform.Find("SkillPoint");
                // The ball depends on id: 1 gets a Disc, 4 a Genki ball with its own Ray child,
                // and 13 a Bigbang ball. All three are spawned by the GenDeadBallEffect event at
                // 0.3 s.
                frieza.skillEffect = id == 1 ? Ball<OcXoay>("Disc", b => { b.moveSpeed = 8f; b.delayExplosionTime = 0.3f; })
                    : id == 4 ? Ball<GenkiBall>("Genki", b => { b.moveSpeed = 8f; b.moveSpeedY = -3f; b.explosionY = -1.5f; b.length = 4f; b.rayOrigion = Kit.Obj("Ray", b.transform).transform; })
                    : Ball<TienBigbangBall>("Bigbang", b => b.moveSpeed = 9f);
                return Skill1Clips(frieza, 0.8f, "0.3 GenDeadBallEffect", "0.3 MakeBlastSound");
            case 2: case 10:
                var beam = go.AddComponent<PicolloSkill1>();
                beam.skillName = "PicolloBeam";
                beam.skillTransform = go.transform.Find("SkillPoint");
                return Skill1Clips(beam, 0.8f, "0.1 MakeMissSound", "0.2 StartLongAttack", "0.6 FinishLongAttack");
            case 3: case 15:
                var lighting = go.AddComponent<PicolloSkill3>();
                lighting.skillName = "PicolloLighting";
                lighting.skillTransform = go.transform.Find("SkillPoint");
                // The Lightning child is both lighting.lightingObject and a helper object.
                // SumonObject's argument is its helper index.
                var rotated = Shown<SkillObjectRotated>(go, "Lightning", 1f, "0.3 MakeSwordSound1", "1 Hide");
                rotated.gameObject.AddComponent<SkillObjectSoundHelper>();
                rotated.moveSpeedX = 6f;
                rotated.startScaleX = rotated.startScaleY = 1f;
                lighting.lightingObject = rotated.gameObject;
                return Skill1Clips(lighting, 0.8f, "0.2 SumonObject " + Helped(go, rotated.gameObject));
            case 5: case 9:
                var kiba = go.AddComponent<KibaSkill1>();
                kiba.skillName = "Kiba";
                kiba.skillMoveSpeed = 8f;
                kiba.skillAttackLength = 1.2f;
                kiba.skillTime = 0.6f;
                kiba.playerController = go.GetComponent<PlayerController>();
                kiba.delayToReturnIdle = 0.2f;
                // Kiba builds its two clips itself instead of using Skill1Clips, so there is no
                // KibaSuper. Its return to idle comes from the Skill2End clip's event at 0.3 s.
                return new[] { Kit.Clip("Kiba", 1f, "0 StartKibaSkill1", "0.1 StartMove2", "0.1 FinishDoubleHead"), Kit.Clip("Skill2End", 0.3f, "0.3 AutoReturnIdleAfterSkill1") };
            case 6: case 11:
                var neji = go.AddComponent<NejiPushSkill>();
                neji.skillName = "NejiPush";
                neji.pointRight = go.transform.Find("SkillPoint");
                var push = Shown<PushCharkaObject>(go, "Chakra", 0.8f, "0 MakeNejiPushSkillSound", "0.8 Hide");
                push.origionalScalex = push.origionalScaley = 1f;
                push.speed = 5f;
                neji.fireBallObject = push.gameObject;
                return Skill1Clips(neji, 0.6f, "0.2 GenSkillEffect");
            case 8: case 14:
                var sasuke = go.AddComponent<SasukeSusanoo>();
                sasuke.skillName = "Susanoo";
                sasuke.pointRight = Point(go, "SusanooRight", 1f);
                sasuke.pointLeft = Point(go, "SusanooLeft", -1f);
                // GenArrow fires twice, at 0.3 and 0.6 s. Both shots use the single Arrow prefab
                // built below.
                var susanoo = Shown<SusanooObjectOfSasuke>(go, "SusanooBody", 1f, "0.3 GenArrow", "0.6 GenArrow", "1 Hide");
                susanoo.origionalScalex = susanoo.origionalScaley = 1f;
                susanoo.skillTransform = susanoo.transform;
                var arrow = SkillObject<SkillObjecArrow>("Arrow", null, 0.6f);
                arrow.moveSpeed = 12f;
                susanoo.arrow = Prefab(arrow);
                sasuke.susanoo = susanoo.gameObject;
                return Skill1Clips(sasuke, 1f, "0.2 Gensusanoo");
            default:
                var skill1 = go.AddComponent<Skill1>();
                skill1.skillName = "Skill1";
                // Summon and sound both fire at 0.3 s. The wave's helper index ends the summon
                // event.
                return Skill1Clips(skill1, 0.8f, "0.3 SumonDestroyableObject " + Helped(go, Wave()), "0.3 MakeKameSound");
        }
    }

    /// <summary>The skill's state (ending in its return to Idle) and, for a fighter that can take
    /// the super state, the same state named with Super.</summary>
    static AnimationClip[] Skill1Clips(Skill1 skill, float length, params string[] events)
    {
        // Set before the clips are built, so every skill passing through here gets a 0.2 s delay.
        skill.delayToReturnIdle = 0.2f;
        return StateAndSuper(skill.skillName, length, "AutoReturnIdleAfterSkill1", events);
    }

    static AnimationClip[] Skill2Clips(Skill2 skill, float length, params string[] events)
    {
        skill.delayToReturnIdle = 0.2f;
        return StateAndSuper(skill.skillName, length, "AutoReturnIdleAfterSkill2", events);
    }

    static AnimationClip[] StateAndSuper(string state, float length, string returnToIdle, string[] events)
    {
        // The return-to-idle event is appended last, at the clip's own length. InvariantCulture
        // keeps a decimal point, so 0.8 gives "0.8 AutoReturnIdleAfterSkill1" on any locale, never
        // "0,8".
        string[] all = events.Concat(new[] { length.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + returnToIdle }).ToArray();
        // Both clips share one event array, so the skill name "DeathBall" yields DeathBall and
        // DeathBallSuper with identical events.
        return new[] { Kit.Clip(state, length, all), Kit.Clip(state + "Super", length, all) };
    }

    static AnimationClip[] SecondSkill(int id, GameObject go)
    {
        // Ids 0, 1, 6, 7, 8 and 13 match no case and fall to the default Skill2. Its summoned
        // object depends on id.
        switch (id)
        {
            case 2: case 12:
                var snake = go.AddComponent<SumonSnake>();
                snake.skillName = "Snake";
                snake.pointRight = Point(go, "SnakeRight", 1.2f);
                snake.pointLeft = Point(go, "SnakeLeft", -1.2f);
                var body = Shown<MediumSkillObject>(go, "SnakeBody", 1f, "1 Hide");
                body.origionalScalex = body.origionalScaley = 1f;
                snake.snake = body.gameObject;
                return Skill2Clips(snake, 0.8f, "0 MakeFireSound", "0.2 GenSnake");
            case 3: case 10: case 14:
                var dash = go.AddComponent<SkillFastMove>();
                dash.skillName = "Dash";
                dash.skillMoveSpeed = 10f;
                dash.skillAttackLength = 1.2f;
                // The dash moves from 0.1 to 0.5 s of a 0.6 s clip. Skill2Clips then adds the
                // return at 0.6.
                return Skill2Clips(dash, 0.6f, "0.1 StartMove", "0.5 FinishMove");
            case 4: case 9: case 15:
                var ichigo = go.AddComponent<IchigoDashSkill>();
                ichigo.skillName = "IchigoDash";
                ichigo.skillMoveSpeed = 10f;
                ichigo.skillAttackLength = 1.2f;
                ichigo.dustTransform = go.transform.Find("ThrowPoint");
                // The flash runs on unscaled time through Effect and ends with NormalTimeScale.
                // EffectBeforeSkill fires at the very start of the dash clip.
                ichigo.effect = Effect("DashFlash", go.transform, true, "0.5 NormalTimeScale");
                return Skill2Clips(ichigo, 0.6f, "0 EffectBeforeSkill", "0.1 GenDustEffect", "0.1 StartMove", "0.5 FinishMove");
            case 5: case 11:
                var luffy = go.AddComponent<LuffySkill2>();
                luffy.skillName = "LongPunch";
                luffy.skillTransform = go.transform.Find("SkillPoint");
                return Skill2Clips(luffy, 0.8f, "0.2 StartLongAttack2", "0.6 FinishLongAttack2");
            default:
                var skill2 = go.AddComponent<Skill2>();
                skill2.skillName = "Skill2";
                GameObject obj;
                string summon;
                // Id 1 gets a standalone prefab summoned with SumonDestroyableObject. Id 6 and the
                // rest get a child of the fighter summoned with SumonObject.
                if (id == 1)
                {
                    var small = SkillObject<SmallSkillObject>("SmallBlast", null, 0.5f);
                    small.moveSpeedX = 10f;
                    obj = Prefab(small);
                    summon = "SumonDestroyableObject";
                }
                else if (id == 6)
                {
                    var parts = Kit.Obj("Tri", go.transform, false).AddComponent<OcXoaySkillObject>();
                    // parts.size is read from the component's own default value. One TriPart
                    // child, 0.22 wide, is made per unit of it, and each is switched on because
                    // SkillObject created it with false.
                    parts.part = Enumerable.Range(0, parts.size).Select(i => SkillObject<IchigoSwordObject>("TriPart" + i, parts.transform, 0.22f).gameObject).ToArray();
                    foreach (GameObject part in parts.part) part.SetActive(true);
                    parts.speed = 6f;
                    obj = parts.gameObject;
                    summon = "SumonObject";
                }
                else
                {
                    var wave = Shown<SkillObject2>(go, "Wave2", 1.2f, "1.2 Hide");
                    wave.moveSpeedX = 8f;
                    obj = wave.gameObject;
                    summon = "SumonObject";
                }
                // For fighter 1, FirstSkill helped nothing, so this is the first Helped call and
                // the event reads "0.3 SumonDestroyableObject 0".
                return Skill2Clips(skill2, 0.8f, "0.3 " + summon + " " + Helped(go, obj));
        }
    }

    static AnimationClip[] CentreSkill(int id, GameObject go)
    {
        // Most centre clips end with this event. KaioKen ends instead with
        // DumbAutoReturnAfterSkillCenter, and Transform's first clip with
        // DumbReturnIdleAfterSkillCenter.
        string idle = "AutoReturnIdleAfterSkillCenter";
        switch (id)
        {
            case 1:
                var combo = Centre<VegetaComboBlast>(go, "ComboBlast");
                combo.skillTime = 2f;
                combo.skillTransform = go.transform.Find("SkillPoint");
                var blast = SkillObject<MiniBlast>("MiniBlast", null, 0.5f);
                blast.moveSpeed = 10f;
                combo.smallBlast = Prefab(blast, Kit.Loop("Fly", 0.3f), Kit.Clip("Explosion", 0.4f, "0.2 Dissapear", "0.4 RemoveObject"));
                var events = new List<string> { "0.1 StartMutiBlast" };
                // Events come every 0.3 s starting at 0.3, each formatted with one decimal, so the
                // first reads "0.3 GenSmallBlast". They all fall inside the 2.5 s ComboBlast clip.
                for (float t = 0.3f; t < 2.4f; t += 0.3f) events.Add(t.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " GenSmallBlast");
                return new[] { Kit.Clip("ComboBlast", 2.5f, events.ToArray()), Kit.Clip("FinishCombo", 0.4f, "0.4 " + idle) };
            case 2:
                var bomb = Centre<PicolloSkillCenter>(go, "MiniBombs");
                bomb.skillCenterTime = 2f;
                bomb.delayBeforeCanGetHit = 0.5f;
                bomb.miniBombTransform = go.transform.Find("SkillPoint");
                var mini = SkillObject<MiniBomb>("MiniBomb", null, 0.4f);
                mini.moveSpeed = 4f;
                mini.timeExplosion = 1f;
                mini.hasExplosion = true;
                // Each mini bomb carries Fly, Idle and an Explosion that calls Remove at its end.
                bomb.miniBomb = Prefab(mini, Kit.Loop("Fly", 0.3f), Kit.Loop("Idle", 0.3f), Kit.Clip("Explosion", 0.5f, "0.5 Remove"));
                // All four bombs are summoned in the first 0.4 s of a 3 s clip. Skill3End clears
                // the skill at 0 and returns to idle at 0.4.
                return new[]
                {
                    Kit.Clip("MiniBombs", 3f, "0.1 SumonMiniBomb", "0.2 SumonMiniBomb", "0.3 SumonMiniBomb", "0.4 SumonMiniBomb"),
                    Kit.Clip("Skill3End", 0.4f, "0 SetNonUsingSkill", "0.4 " + idle),
                };
            case 3: case 15:
                Centre<PicolloHealSkill>(go, "Heal");
                // The heal pauses time at 0, heals at 0.1, resumes at 0.2 and returns to idle at
                // 1.
                return new[] { Kit.Clip("Heal", 1f, "0 PauseTime", "0.1 Heal", "0.2 ResumeTime", "1 " + idle) };
            case 4: case 10:
                var cell = Centre<CellExplosion>(go, "CellExplosion");
                cell.cellAsura = Kit.Obj("Asura", go.transform, false);
                var boom = SkillObject<CellExplosionBomb>("CellBomb", go.transform, 2f);
                // The bomb's Ray point sits 3 units to one side of its centre, and its length of 6
                // is twice that offset.
                boom.rayOrigion = Point(boom.gameObject, "Ray", -3f);
                boom.length = 6f;
                // The bomb calls Destroy at 0.8 s, the end of its Boom clip.
                Kit.Anim(boom.gameObject, Kit.Clip("Boom", 0.8f, "0.1 Explosion", "0.6 FinishExplosion", "0.8 Destroy"));
                cell.explosionObject = boom.gameObject;
                return new[]
                {
                    Kit.Clip("CellExplosion", 0.6f, "0 ShowAsura", "0.3 Dissappear", "0.6 ChangeToExplosion"),
                    Kit.Clip("Explosion", 1f, "0 StartExplosion", "0 MakeBomb1Sound", "0.8 HideAsura", "0.8 Appear", "1 " + idle),
                };
            case 5:
                var sword = Centre<IchigoSkillCenter>(go, "IchigoCenter");
                sword.skillTransform = go.transform.Find("SkillPoint");
                var slash = Shown<IchigoSwordObject>(go, "Slash", 0.6f, "0.6 Hide");
                slash.gameObject.AddComponent<EffectOneTime>();
                sword.effect = slash.gameObject;
                return new[] { Kit.Clip("IchigoCenter", 1f, "0 MakeSealSound", "0.2 SumonEffect", "1 " + idle) };
            case 6:
                var tien = Centre<TienSkillCenter>(go, "TienCenter");
                tien.deltaYFly = 1f;
                tien.skillTime = 2f;
                // The Score text must already exist and be active in the scene. BattleScene runs
                // BuildPanels before Fighters.Build for this reason.
                tien.txtScore = GameObject.Find("Score").GetComponent<Text>();
                // Skill3_Loop summons this ball at 0.3 s of its loop, after the sound at 0.
                string ball = Helped(go, Ball<TienBigbangBall>("TienBall", b => { b.moveSpeed = 8f; b.moveSpeedY = -1f; }));
                return new[]
                {
                    Kit.Clip("TienCenter", 0.5f, "0 HideText", "0.1 Fly", "0.2 SetIsLooping", "0.5 ChangeToLoop"),
                    Kit.Loop("Skill3_Loop", 0.6f, "0 MakeBigbangSound", "0.3 SumonDestroyableObject " + ball),
                    Kit.Clip("Skill3End", 0.4f, "0 FlyBack", "0.4 " + idle),
                };
            case 8:
                var kaioken = Centre<KaioKen>(go, "KaioKen");
                kaioken.saura = Kit.Obj("Aura", go.transform, false);
                kaioken.hitEffect = Kit.Obj("KaioKenHit", go.transform, false);
                kaioken.skillTransform = go.transform.Find("SkillPoint");
                // GetComponent finds a FastMovePlayerControler only because Fighter gave id 8, the
                // only id reaching this case, that controller.
                var fast = go.GetComponent<FastMovePlayerControler>();
                fast.counter = Kit.Obj("KaioKenCounter", go.transform, false);
                var counter = fast.counter.AddComponent<Counter>();
                counter.time = Kit.Txt("KaioKenTime", fast.counter.transform);
                // The KaioKen counter lasts 10, against 8 for fighter 13's CounterSSj.
                counter.duration = 10;
                counter.fastMovePlayerControler = fast;
                counter.kaioken = kaioken;
                return new[] { Kit.Clip("KaioKen", 0.8f, "0 SumonCircle", "0 MakeSkillSound", "0.4 Transform", "0.8 DumbAutoReturnAfterSkillCenter") };
            case 9:
                var zoro = Centre<ZoroSkillCenter>(go, "ZoroCenter");
                zoro.yForce = 300f;
                var cut = Shown<SkillObjectRotated>(go, "Cut", 0.8f, "0.8 Hide");
                cut.moveSpeedX = 8f;
                cut.startScaleX = cut.startScaleY = 1f;
                // Jump, FallDown and StopInAir all fire at time 0, listed in that order.
                return new[] { Kit.Clip("ZoroCenter", 0.8f, "0 Jump", "0 FallDown", "0 StopInAir", "0.2 SumonObject " + Helped(go, cut.gameObject), "0.8 " + idle) };
            case 11:
                var buu = Centre<BuuCombo>(go, "BuuCombo");
                buu.skillTime = 2f;
                buu.comboAttackLength = 1.5f;
                buu.longAttackLength = 3f;
                // The BuuCentre child is created with false, given a time of 0.5, and handed to
                // the helper.
                var centre = Kit.Obj("BuuCentre", go.transform, false).AddComponent<BuuCenterObject>();
                centre.time = 0.5f;
                // FinishComboScript is a second component on the body, with its own ball prefab.
                // Skill3End spawns that ball at 0.1 s.
                var finish = go.AddComponent<FinishComboScript>();
                finish.skillTransform = go.transform.Find("SkillPoint");
                finish.skillEffect = Ball<BigballBall>("BuuBall", b => b.moveSpeed = 8f);
                return new[]
                {
                    Kit.Clip("BuuCombo", 0.4f, "0 SumonObject " + Helped(go, centre.gameObject), "0.4 FinishCombo", "0.4 ChangeToLoop"),
                    Kit.Loop("Skill3", 0.5f, "0.1 CastComboAttack", "0.3 CastLongAttack"),
                    Kit.Clip("Skill3End", 0.5f, "0.1 GenFinishComboSkillEffect", "0.2 SetFinishCombo", "0.5 " + idle),
                };
            case 12:
                var bat = Centre<BatQuaiChuong>(go, "BatQuai");
                bat.circle = Kit.Obj("Circle", go.transform, false);
                bat.hitEffect = Kit.Obj("BatQuaiHit", go.transform, false);
                bat.solidColorObject = Kit.Obj("SolidColor", go.transform, false);
                bat.skillTransform = go.transform.Find("SkillPoint");
                bat.delayToLoop = 0.2f;
                bat.skillTime = 2f;
                bat.skillAttackLength = 2.5f;
                return new[]
                {
                    Kit.Clip("BatQuai", 0.5f, "0 MakeSkillSound", "0.1 SumonCircle", "0.1 EnableSolidColor", "0.2 ShowHitEffect", "0.3 ChangeToLoop"),
                    Kit.Loop("Loop", 0.3f, "0 MakeBatQuaiHitSound"),
                    Kit.Clip("End", 0.4f, "0 HideEffectWhenDie", "0 MakeBatQuaiFinishSound", "0.4 " + idle),
                };
            case 13:
                var transform = Centre<TransformSkillCenter>(go, "Transform");
                transform.playerController = go.GetComponent<PlayerController>();
                transform.lightingEffect = Kit.Obj("SuperLighting", go.transform, false);
                transform.counter = Kit.Obj("SuperCounter", go.transform, false);
                var ssj = transform.counter.AddComponent<CounterSSj>();
                ssj.time = Kit.Txt("SuperTime", transform.counter.transform);
                ssj.duration = 8;
                ssj.transformSkillCenterScript = transform;
                // Only fighter 13 gets these Super versions of the basic moves and FastMove,
                // copying the event times from Moves. Every fighter still gets Super variants of
                // its skill clips from StateAndSuper.
                return new[]
                {
                    Kit.Clip("Transform", 0.8f, "0 ShowLightingEffect", "0 MakeAuraSound", "0.3 Transform", "0.3 BuffAtk", "0.5 HideLightingEffect", "0.6 ShowCounter", "0.8 DumbReturnIdleAfterSkillCenter"),
                    Kit.Clip("FinishTransform", 0.5f, "0.3 RealFinishTransform", "0.5 " + idle),
                    Kit.Loop("IdleSuper", 1f, "0 PreventIsUsingSkillTrueWhenIdle"),
                    Kit.Loop("MoveSuper", 0.3f),
                    Kit.Loop("FastMove", 0.3f),
                    Kit.Clip("Attack1Super", 0.3f, "0.1 CastAttack"),
                    Kit.Clip("Attack2Super", 0.3f, "0.1 CastAttack"),
                    Kit.Clip("Attack3Super", 0.3f, "0.1 CastAttack"),
                    Kit.Clip("ThrowSuper", 0.3f, "0.1 ThrowItem"),
                };
            case 14:
                var defend = Centre<LightingDefend>(go, "Lighting");
                defend.skillTransform = go.transform.Find("SkillPoint");
                var bolt = Shown<SkillObjectDontDestroy>(go, "Bolt", 0.6f, "0.3 MakeSwordSound", "0.6 Hide");
                bolt.origionalScalex = bolt.origionalScaley = 1f;
                defend.lighting = bolt.gameObject;
                // SumonLighting shows the Bolt child at 0.2 s.
                return new[] { Kit.Clip("Lighting", 0.8f, "0.2 SumonLighting", "0.8 " + idle) };
            default:
                Centre<SkillCenter>(go, "SkillCenter");
                // Ids 0 and 7 reach this default. The Beam prefab goes through the helper, and the
                // return to idle fires at 1.2 s.
                return new[] { Kit.Clip("SkillCenter", 1.2f, "0.3 SumonDestroyableObject " + Helped(go, Beam()), "0.3 MakeKameSound", "1.2 " + idle) };
        }
    }

    static T Centre<T>(GameObject go, string skillName) where T : SkillCenter
    {
        // The SkillCenter constraint lets every centre skill get its name and its 0.2 s delay in
        // one place.
        var skill = go.AddComponent<T>();
        skill.skillName = skillName;
        skill.delayToReturnIdle = 0.2f;
        return skill;
    }

    // ----- the other family -----

    static AnimationClip[] BaseSkills(GameObject go)
    {
        go.AddComponent<Skill1>().skillName = "Skill1";
        go.AddComponent<Skill2>().skillName = "Skill2";
        Centre<SkillCenter>(go, "SkillCenter");
        // The chained assignment gives Skill1 and Skill2 the same 0.2 s delay.
        go.GetComponent<Skill1>().delayToReturnIdle = go.GetComponent<Skill2>().delayToReturnIdle = 0.2f;
        // The three base clips summon nothing; each only returns to idle at its own length.
        return new[]
        {
            Kit.Clip("Skill1", 0.8f, "0.8 AutoReturnIdleAfterSkill1"),
            Kit.Clip("Skill2", 0.8f, "0.8 AutoReturnIdleAfterSkill2"),
            Kit.Clip("SkillCenter", 1.2f, "1.2 AutoReturnIdleAfterSkillCenter"),
        };
    }

    static AnimationClip[] OtherFamily(int id, GameObject go)
    {
        // SkillPoint is looked up once and shared by every skill built here.
        Transform point = go.transform.Find("SkillPoint");
        var clips = new List<AnimationClip>();
        switch (id)
        {
            case 16: case 21:
                var script = go.AddComponent<Skill1Script>();
                script.name = "Skill1Special";
                script.skillTransform = point;
                var loop = SkillObject<LoopSkillObject>("LoopBlast", null, 0.6f);
                loop.moveSpeed = 8f;
                script.skillEffect = Prefab(loop);
                clips.Add(Kit.Clip(script.name, 0.8f, "0.3 GenSkillEffect", "0.8 AutoReturnIdleAfterSkill1"));
                break;
            case 17:
                var chem = go.AddComponent<ChemBangSkill>();
                chem.name = "ChemBang";
                chem.skillTransform = point;
                chem.skillEffect = Wave();
                clips.Add(Kit.Clip(chem.name, 0.8f, "0.3 GenSkillEffect", "0.8 AutoReturnIdleAfterSkill1"));
                break;
            case 18:
                var slash3 = go.AddComponent<IchigoSkill3>();
                slash3.name = "IchigoSlash";
                slash3.skillTransform = point;
                var sword = Shown<IchigoSwordObject>(go, "Getsuga", 0.6f, "0.6 Hide");
                sword.gameObject.AddComponent<EffectOneTime>();
                slash3.skillEffect = sword.gameObject;
                clips.Add(Kit.Clip(slash3.name, 0.8f, "0.1 MakeThrowSound", "0.2 SumonObject " + Helped(go, sword.gameObject), "0.8 AutoReturnIdleAfterSkill1"));
                break;
            case 19:
                var erio = go.AddComponent<FrizeaSkill1>();
                erio.name = "Erio";
                erio.skillTransform = point;
                erio.skillEffect = Ball<BigballBall>("ErioBall", b => b.moveSpeed = 8f);
                clips.Add(Kit.Clip(erio.name, 0.8f, "0.2 MakeBlastSound", "0.3 GenErioSkillEffect", "0.8 AutoReturnIdleAfterSkill1"));
                break;
            default:
                var flash = go.AddComponent<FinalFlash>();
                flash.name = "FinalFlash";
                flash.pointRight = Point(go, "FlashRight", 0.8f);
                flash.pointLeft = Point(go, "FlashLeft", -0.8f);
                flash.kame = Kame(go);
                clips.Add(Kit.Clip(flash.name, 1.2f, "0 MakeLightingSound", "0.2 GenSkillEffect", "0.2 MakeKameSound", "1.2 AutoReturnIdleAfterSkill1"));
                break;
        }
        // Ids 17 and 19 get ZoroSkill2; the others get Skill2Script. Both move at 10 for 1.2,
        // raise dust at ThrowPoint and use an unscaled flash effect.
        if (id == 17 || id == 19)
        {
            var zoro = go.AddComponent<ZoroSkill2>();
            zoro.name = "ZoroDash";
            zoro.skillMoveSpeed = 10f;
            zoro.skillAttackLength = 1.2f;
            zoro.dustTransform = go.transform.Find("ThrowPoint");
            zoro.effect = Effect("ZoroFlash", go.transform, true, "0.5 NormalTimeScale");
            clips.Add(Kit.Clip(zoro.name, 0.6f, "0.1 GenDust", "0.1 StartMove", "0.5 FinishMove", "0.6 AutoReturnIdleAfterSkill2"));
        }
        else
        {
            var dash = go.AddComponent<Skill2Script>();
            dash.name = "Skill2Special";
            dash.skillMoveSpeed = 10f;
            dash.skillAttackLength = 1.2f;
            dash.dustTransform = go.transform.Find("ThrowPoint");
            dash.effect = Effect("Skill2Flash", go.transform, true, "0.5 NormalTimeScale");
            clips.Add(Kit.Clip(dash.name, 0.6f, "0.1 GenDustEffect", "0.1 StartMove", "0.5 FinishMove", "0.6 AutoReturnIdleAfterSkill2"));
        }
        // The third slot goes to BuKhe for 16 and 19, Gear for 17 and 20, and Zabimaru for 18 and
        // 21.
        if (id == 16 || id == 19)
        {
            var bukhe = go.AddComponent<BuKhe>();
            bukhe.name = "BuKhe";
            bukhe.skillTransform = point;
            var blade = SkillObject<AbstractSkillObject>("BuKheBlade", null);
            // The blade prefab calls Remove at 0.8 s, the end of its clip.
            bukhe.skillEffect = Prefab(blade, Kit.Clip("Blade", 0.8f, "0.8 Remove"));
            clips.Add(Kit.Clip(bukhe.name, 0.8f, "0.3 GenBuKheSkillEffect", "0.8 AutoReturnIdleAfterSkill3"));
        }
        else if (id == 17 || id == 20)
        {
            var luffy = go.AddComponent<LuffySkill3>();
            luffy.name = "Gear";
            luffy.skillTransform = point;
            var wave = Shown<SkillObject2>(go, "GearWave", 1f, "1 Hide");
            wave.moveSpeedX = 8f;
            luffy.effect = wave.gameObject;
            // SetBatTu fires at 0 and SetNormal at 0.8, in the same event as the return to idle.
            clips.Add(Kit.Clip(luffy.name, 0.8f, "0 SetBatTu", "0.2 SumonEffect", "0.8 SetNormal", "0.8 AutoReturnIdleAfterSkill3"));
        }
        else
        {
            var renji = go.AddComponent<RenjiSkill2>();
            renji.name = "Zabimaru";
            renji.pointRight = Point(go, "ZabimaruRight", 0.8f);
            renji.pointLeft = Point(go, "ZabimaruLeft", -0.8f);
            // The Zabimaru blade uses BuuLeg with a deltaX of 1. It moves at 0.2 s and hides at
            // its 0.6 s end.
            var leg = Shown<BuuLeg>(go, "ZabimaruBlade", 0.6f, "0.2 Move", "0.4 MakeSwordSound", "0.6 Hide");
            leg.deltaX = 1f;
            renji.weapon = leg.gameObject;
            clips.Add(Kit.Clip(renji.name, 0.8f, "0.2 ShowWeapon", "0.8 AutoReturnIdleAfterSkill3"));
        }
        // Centre skills go to 16 and 19 as SkillCenterScript, to 17 and 20 as RenjiCenterSkill,
        // and to 18 and 21 as IceSwordSkillCenter, all held as SkillCenterScript.
        SkillCenterScript centre = id == 16 || id == 19 ? go.AddComponent<SkillCenterScript>()
            : id == 17 || id == 20 ? go.AddComponent<RenjiCenterSkill>() : go.AddComponent<IceSwordSkillCenter>();
        centre.name = "CentreSpecial";
        centre.delayToReturnIdle = 0.2f;
        // Only 18 and 21 take this branch. They get the bonus script and two Ice children instead
        // of a Beam.
        if (centre is IceSwordSkillCenter)
        {
            var ice = go.AddComponent<IceSwordBonusScript>();
            ice.iceObject1 = Shown<SkillObjectRotated>(go, "Ice1", 0.8f, "0.8 Hide").gameObject;
            ice.iceObject2 = Shown<SkillObjectRotated>(go, "Ice2", 0.8f, "0.8 Hide").gameObject;
            foreach (var r in new[] { ice.iceObject1, ice.iceObject2 }.Select(o => o.GetComponent<SkillObjectRotated>()))
            {
                r.moveSpeedX = 7f;
                r.startScaleX = r.startScaleY = 1f;
            }
            // The two ice objects start from local x 1 and x 1.5.
            ice.iceObject1Transform = Point(go, "IcePoint1", 1f);
            ice.iceObject2Transform = Point(go, "IcePoint2", 1.5f);
            clips.Add(Kit.Clip(centre.name, 1f, "0 MakeLightingSound", "0.2 ShowGameObject1", "0.4 MakeWindSound", "0.5 ShowGameObject2", "1 AutoReturnIdleAfterSkillCenter"));
        }
        else
        {
            // For fighter 16 this is the first Helped call, so the event ends in "0". Fighter 18's
            // IchigoSkill3 took index 0, but its ice centre does not reach here.
            clips.Add(Kit.Clip(centre.name, 1.2f, "0.3 SumonDestroyableObject " + Helped(go, Beam()), "1.2 AutoReturnIdleAfterSkillCenter"));
        }
        return clips.ToArray();
    }

    /// <summary>The Final Flash beam: start, growing middle and end, shown in front of the fighter.</summary>
    static GameObject Kame(GameObject fighter)
    {
        // The Kame child is created with false and tagged Skill. It is kept as a child, not made
        // into a prefab.
        GameObject kame = Kit.Obj("Kame", fighter.transform, false);
        kame.tag = "Skill";
        var script = kame.AddComponent<KameScript>();
        script.kameStart = SkillObject<PartOfKame>("KameStart", kame.transform, 0.5f).transform;
        script.kameMiddle = SkillObject<PartOfKame>("KameMiddle", kame.transform).transform;
        // Start and end are 0.5 wide and the middle 1 wide. At local x 0, 0.75 and 1.5 their
        // colliders span -0.25 to 0.25, 0.25 to 1.25 and 1.25 to 1.75, so they abut with no gap.
        script.kameMiddle.localPosition = new Vector3(0.75f, 0f, 0f);
        script.kameEnd = SkillObject<PartOfKame>("KameEnd", kame.transform, 0.5f).transform;
        script.kameEnd.localPosition = new Vector3(1.5f, 0f, 0f);
        // The three parts are switched on because SkillObject created them with false. The Kame
        // object itself is left as created.
        foreach (Transform part in new[] { script.kameStart, script.kameMiddle, script.kameEnd }) part.gameObject.SetActive(true);
        // The ray starts at the kameStart part and reaches 3 units.
        script.rayOrigion = script.kameStart;
        script.rayLength = 3f;
        script.speed = 0.05f;
        // Kame hides itself at the end of its 1 s clip.
        Kit.Anim(kame, Kit.Clip("Kame", 1f, "1 Hide"));
        return kame;
    }
}

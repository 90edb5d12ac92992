/*
 * Boss enemy that runs one of two Update states: state 1 walks and uses Attack when the Player is
 * within attackLength, state 2 waits out currentDelay and uses SkillAttack from skillAttackLength.
 * Die(int) and DieBySkill subtract health and count hits; below MaxHitCanGet the boss pulls back,
 * at the limit it Escapes by teleporting or a long pullback, and at zero health it dies, drops an
 * item and heals the Player. Teleport, TeleportEscape and TeleportAttack reposition it around the
 * Player, and Appear restores its flags. canGetHit, isPullback and isTeleporting gate which of
 * these can run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss : PullbackableEnemy
{
    /// <summary>
    /// Hits tolerated before Escape replaces the ordinary pullback; rerolled after each escape.
    /// </summary>
    public int MaxHitCanGet;
    public int currentHitGet;
    public float longPullbackDistance;
    public float fastSpeedPullBack;
    public float skillAttackLength;
    /// <summary>
    /// Seconds left before the boss may walk or use state 2 again; counted down in Update.
    /// </summary>
    public float currentDelay;

    /// <summary>
    /// State 1 uses Attack over attackLength, state 2 uses SkillAttack over skillAttackLength,
    /// state 3 does nothing in Update and is never assigned in this class.
    /// </summary>
    public int currentState = 1;
    public float DELAY_SKILL;
    public float DELAY_ATTACK;
    public float distanceTeleport;

    /// <summary>
    /// When false, Die(int) and DieBySkill ignore damage; cleared during teleports and long
    /// pullbacks.
    /// </summary>
    public bool canGetHit;

    /// <summary>
    /// Every teleport lands at this y, so floating drift never carries over to the new position.
    /// </summary>
    public float origionalY;

    public bool isFloating = true;

    /// <summary>
    /// Speed and animation go in pairs: fastMoveSpeed with FastMove, origionalMoveSpeed with
    /// Running; moveName is replayed every frame while walking.
    /// </summary>
    public float fastMoveSpeed, origionalMoveSpeed;
    public string moveName;
    public bool isTeleporting;

    // Use this for initialization
    void Start()
    {
        boundOfObject = GetComponent<BoxCollider2D>();
        // Bob speed and bob half-period are randomized per instance.
        floatSpeed = Random.Range(0.1f, 0.15f);
        timeFloat = Random.Range(0.6f, 0.7f);
        ChangeStateNormal();
    }

    // Update is called once per frame
    void Update()
    {
        if (isDie)
            return;
        Vector2 v = transform.position;
        // Walking needs no attack, pullback or teleport in progress and an expired currentDelay.
        if (isRunning && !isAttacking && !isPullback && !isTeleporting && currentDelay <= 0)
        {
            animator.Play(moveName);
            v.x += moveSpeed * GetIntDirection() * Time.deltaTime;
        }
        // Bobbing moves y by floatSpeed per second and flips direction each time currentFLoatTime
        // runs out, e.g. timeFloat 0.65 gives 0.65 s up then 0.65 s down; LongPullBack turns it
        // off through isFloating.
        if (!isTeleporting && isFloating)
        {
            if (floatUp)
                v.y += floatSpeed * Time.deltaTime;
            else
                v.y -= floatSpeed * Time.deltaTime;
            currentFLoatTime -= Time.deltaTime;
            if (currentFLoatTime < 0)
            {
                floatUp = !floatUp;
                currentFLoatTime = timeFloat;
            }
        }
        transform.position = v;

        // The countdown runs after the walking check, so walking resumes on the frame after it
        // drops to zero or below.
        if (currentDelay > 0)
        {
            currentDelay -= Time.deltaTime;
        }
        // Player detection is suspended while pulling back or teleporting.
        if (!isPullback&&!isTeleporting)
        {
            switch (currentState)
            {
                case 1:
                    detector.DrawRay(boundOfObject.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
                    hits = detector.DetectedCollision(boundOfObject.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
                    checkNearPlayer = false;
                    if (hits.Length > 1)
                    {
                        foreach (RaycastHit2D ray in hits)
                        {
                            if (ray.collider.tag == "Player")
                            {
                                isRunning = false;
                                isNearPlayer = true;
                                checkNearPlayer = true;
                                break;
                            }
                        }
                    }
                    // Resetting here lets the boss resume walking as soon as the Player leaves the
                    // ray.
                    if (!checkNearPlayer)
                    {
                        isNearPlayer = false;
                        isRunning = true;
                    }
                    if (isNearPlayer && !isAttacking && !isDie)
                    {
                        Attack();
                    }
                    break;
                case 2:
                    // State 2 waits out the delay set by the previous skill before looking for the
                    // Player.
                    if (currentDelay > 0)
                        break;
                    detector.DrawRay(boundOfObject.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, skillAttackLength);
                    hits = detector.DetectedCollision(boundOfObject.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, skillAttackLength);
                    checkNearPlayer = false;
                    if (hits.Length > 1)
                    {
                        foreach (RaycastHit2D ray in hits)
                        {
                            if (ray.collider.tag == "Player")
                            {
                                isRunning = false;
                                isNearPlayer = true;
                                checkNearPlayer = true;
                                break;
                            }
                        }
                    }
                    if (!checkNearPlayer)
                    {
                        isNearPlayer = false;
                        isRunning = true;
                    }
                    if (isNearPlayer && !isAttacking && !isDie)
                    {
                        SkillAttack();
                    }
                    break;
                case 3:
                    break;
            }
        }
    }

    protected override void Attack()
    {
        isAttacking = true;

        // Random.Range with ints excludes the upper bound, so every entry of attackNames can be
        // picked.
        int i = Random.Range(0, attackNames.Length);
        animator.Play(attackNames[i]);
        // Below 15 health the boss teleports away after each normal attack instead of returning to
        // idle.
        if (health < 15)
        {
            autoReturnIdle = AutoTeleportAfterAttack();
        }
        else
        {
            autoReturnIdle = AutoReturnToIdle();
        }
        StartCoroutine(autoReturnIdle);
    }

    public IEnumerator AutoTeleportAfterAttack()
    {
        yield return new WaitForSeconds(smallDelayAfterAttack);
        TeleportAfterAttack();
    }

    public void TeleportAfterAttack()
    {
        // ChangeStateNormal runs before canGetHit is cleared, since it sets canGetHit true and
        // would otherwise leave the boss hittable during the teleport; currentSide is then
        // swapped.
        StopAllCoroutines();
        ChangeStateNormal();
        animator.Play("TeleportEscape");
        canGetHit = false;
        if (currentSide == "right")
        {
            currentSide = "left";
        }
        else
        {
            currentSide = "right";
        }
        currentDelay = 0;
    }

    protected override void SkillAttack()
    {
        isAttacking = true;

        animator.Play("Skill");
        // DELAY_SKILL pauses walking and state 2 after the skill; ChangeState then rerolls the
        // state and may start a teleport attack, which stops the return-to-idle routine just
        // started.
        currentDelay = DELAY_SKILL;
        autoReturnIdle = ReturnIdleAfterSkillThread();
        StartCoroutine(autoReturnIdle); 
        ChangeState();
    }

    protected IEnumerator ReturnIdleAfterSkillThread()
    {
        yield return new WaitForSeconds(delayAfterSkill);
        animator.Play("Idle");
        // The second wait is delayToReturnIdle minus DELAY_TO_RETURN_IDLE, both inherited;
        // isAttacking is cleared only after both waits.
        yield return new WaitForSeconds(delayToReturnIdle-DELAY_TO_RETURN_IDLE);
        isAttacking = false;
    }

    public IEnumerator LongPullBack()
    {
        // Bobbing is off so MoveTowards travels straight along x to a point longPullbackDistance
        // opposite the facing direction, e.g. facing right at x 5 with distance 3 the target is x
        // 2.
        isFloating = false;
        float curX = transform.position.x;
        float deltaX;
        if (currentDirection == "right")
        {
            deltaX = -longPullbackDistance;
        }
        else
        {
            deltaX = longPullbackDistance;
        }
        Vector2 targetPoint = new Vector2(curX + deltaX, transform.position.y);
        while ((currentDirection == "right") ? transform.position.x > targetPoint.x : (transform.position.x < targetPoint.x) && !isDie)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPoint, fastSpeedPullBack * Time.deltaTime);
            yield return null;
        }
        // After arriving, hits are allowed again 0.2 s later, and 1 s after that the boss resumes
        // attacking and walking unless it died meanwhile.
        isFloating = true;
        yield return new WaitForSeconds(0.2f);
        canGetHit = true;
        if (!isDie)
            animator.Play("Idle");
        yield return new WaitForSeconds(1f);
        if (!isDie)
        {
            isPullback = false;
            isAttacking = false;
            if (!isNearPlayer)
                animator.Play(moveName);
        }
        // A new state and a coin flip between fast and normal movement for the next approach.
        ChangeStateNormal();
        if(Random.value > 0.5f)
        {
            moveSpeed = fastMoveSpeed;
            moveName = "FastMove";
        }
        else
        {
            moveSpeed = origionalMoveSpeed;
            moveName = "Running";
        }
    }

    public void KillBoss()
    {
        // Called only from the death branches of Die(int) and DieBySkill.
        BossSpawner.instance.redAlert.SetActive(false);
        SoundManager.Instance.MakeHealSound();
        PlayerController.Instance.GetComponent<HealthItem>().UseItemBonus();
    }

    public override void Die(int damage)
    {
        // Damage is ignored once dead or while canGetHit is false.
        if (isDie)
            return;
        if (!canGetHit)
            return;
        health -= damage;
        currentHitGet++;
        // A surviving hit stops every running routine; before MaxHitCanGet hits the PullBack
        // coroutine is started by name, at the limit Escape runs and the counter restarts, e.g.
        // MaxHitCanGet 3 makes the third hit escape.
        if (health > 0)
        {
            isTeleporting = false;
            isPullback = true;
            isAttacking = false;
            animator.Play("GetHit");
            StopAllCoroutines();
            if (currentHitGet < MaxHitCanGet)
                StartCoroutine("PullBack");
            else
            {
                ChangeStateNormal();
                Escape();
                currentHitGet = 0;
                // Random.Range with ints yields 1 to 5.
                MaxHitCanGet = Random.Range(1, 6);
            }
        }
        else
        {
            // A non-kinematic body lets the AddForce below knock the corpse away, always opposite
            // to its facing direction.
            GetComponent<Rigidbody2D>().isKinematic = false;
            StopAllCoroutines();
            isDie = true;
            gameObject.tag = "Enemy_Die";
            GetComponent<ItemDrop>().DropItem();
            if (currentDirection == "left")
            {
                ChangeDirection("left");
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(xForce, yForce));
            }
            else
            {
                ChangeDirection("right");
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(-xForce, yForce));
            }
            // RealDie updates spawner and score before KillBoss heals the Player.
            RealDie();
            KillBoss();
        }
    }

    public override void DieBySkill()
    {
        // Skill hits use fixed knockback forces instead of xForce and yForce, deal 3 damage and
        // count as 3 hits, so with MaxHitCanGet 3 or less a single skill hit triggers Escape.
        float x_Skill = 220;
        float y_Skill = 300;
        if (isDie)
            return;
        if (!canGetHit)
            return;
        health -= 3;
        currentHitGet += 3;
        if (health > 0)
        {
            isTeleporting = false;
            isPullback = true;
            isAttacking = false;
            animator.Play("GetHit");
            StopAllCoroutines();
            if (currentHitGet < MaxHitCanGet)
                StartCoroutine("PullBack");
            else
            {
                ChangeStateNormal();
                Escape();
                currentHitGet = 0;
                MaxHitCanGet = Random.Range(1, 6);
            }
        }
        else
        {
            GetComponent<Rigidbody2D>().isKinematic = false;
            StopAllCoroutines();
            isDie = true;
            gameObject.tag = "Enemy_Die";
            GetComponent<ItemDrop>().DropItem();
            if (currentDirection == "left")
            {
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(x_Skill, y_Skill));
            }
            else
            {
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(-x_Skill, y_Skill));
            }
            RealDie();
            KillBoss();
        }
    }

    public void Escape()
    {
        StopAllCoroutines();
        // 60% chance (Random.value above 0.4) of the Teleport animation with sides swapped,
        // otherwise a LongPullBack; both block hits until they are re-enabled.
        if (Random.value > 0.4f)
        {
            animator.Play("Teleport");
            canGetHit = false;
            if (currentSide == "right")
            {
                currentSide = "left";
            }
            else
            {
                currentSide = "right";
            }
            currentDelay = 0;
        }
        else
        {
            canGetHit = false;
            StartCoroutine("LongPullBack");
        }
    }

    public void TeleportEscape()
    {
        // Lands 3.5 to 4.5 units past the Player in the walking direction and turns back toward
        // it, e.g. walking right with the Player at x 10 and a roll of 4 puts it at x 14 facing
        // left.
        distanceTeleport = Random.Range(3.5f, 4.5f);
        if (currentDirection == "right")
        {
            transform.position = new Vector2(PlayerController.Instance.transform.position.x + distanceTeleport, origionalY);
            ChangeDirection("left");
            currentSide = "right";
            transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
        }
        else
        {
            transform.position = new Vector2(PlayerController.Instance.transform.position.x - distanceTeleport, origionalY);
            ChangeDirection("right");
            currentSide = "left";
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        }
        isNearPlayer = false;
        if (Random.value > 0.5f)
        {
            moveSpeed = fastMoveSpeed;
            moveName = "FastMove";
        }
        else
        {
            moveSpeed = origionalMoveSpeed;
            moveName = "Running";
        }
    }

    public void TeleportAttack()
    {
        // Lands 1.1 units from the Player: half the time on the far side turned around (walking
        // right, Player at x 10, ends at x 11.1 facing left), otherwise on the near side facing
        // the same way; currentDelay 0 lets it act at once.
        distanceTeleport = 1.1f;
        if (Random.value > 0.5f)
        {
            if (currentDirection == "right")
            {
                transform.position = new Vector2(PlayerController.Instance.transform.position.x + distanceTeleport, origionalY);
                ChangeDirection("left");
                transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
            }
            else
            {
                transform.position = new Vector2(PlayerController.Instance.transform.position.x - distanceTeleport, origionalY);
                ChangeDirection("right");
                transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
            }
        }
        else
        {
            if (currentDirection == "right")
            {
                transform.position = new Vector2(PlayerController.Instance.transform.position.x - distanceTeleport, origionalY);
                currentSide = "left";
            }
            else
            {
                transform.position = new Vector2(PlayerController.Instance.transform.position.x + distanceTeleport, origionalY);
                currentSide = "right";
            }
        }
        isNearPlayer = true;
        isAttacking = false;
        currentDelay = 0;
    }

    public void Teleport()
    {
        // Coin flip between a far landing 3.5 to 4.5 units past the Player with a random speed,
        // and a close landing 1.2 units past it that forces state 1 and normal speed; both turn
        // the boss back toward the Player.
        if (Random.value > 0.5f)
        {
            distanceTeleport = Random.Range(3.5f, 4.5f);
            if (currentDirection == "right")
            {
                transform.position = new Vector2(PlayerController.Instance.transform.position.x + distanceTeleport, origionalY);
                ChangeDirection("left");
                transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
            }
            else
            {
                transform.position = new Vector2(PlayerController.Instance.transform.position.x - distanceTeleport, origionalY);
                ChangeDirection("right");
                transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
            }
            isNearPlayer = false;
            if (Random.value > 0.5f)
            {
            moveSpeed = fastMoveSpeed;
            moveName = "FastMove";
            }
            else
            {
            moveSpeed = origionalMoveSpeed;
            moveName = "Running";
            }
        }
        else
        {
        distanceTeleport = 1.2f;
            if (currentDirection == "right")
            {
                transform.position = new Vector2(PlayerController.Instance.transform.position.x + distanceTeleport, origionalY);
                ChangeDirection("left");
                transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
            }
            else
            {
                transform.position = new Vector2(PlayerController.Instance.transform.position.x - distanceTeleport, origionalY);
                ChangeDirection("right");
                transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
            }
        isNearPlayer = false;
        isAttacking = false;
        currentState = 1;
        moveSpeed = origionalMoveSpeed;
        moveName = "Running";
        }
    }

    public void Appear()
    {
        // Clears teleport, pullback and attack flags and re-enables hits.
        animator.Play("Idle");
        isTeleporting = false;
        isPullback = false;
        isAttacking = false;
        canGetHit = true;
    }

    public void ChangeState()
    {
        if (Random.value > 0.5f)
        {
            currentState = 1;
        }
        else
        {
            currentState = 2;
        }
        canGetHit = true;
        // At low health a state-1 roll has a 40% chance to become a teleport attack, which stops
        // coroutines and blocks hits; 50% times 40% gives about 20% per call.
        if (currentState == 1 && health < 15 && Random.value > 0.6f)
        {
            StopAllCoroutines();
            animator.Play("TeleportAttack");
            canGetHit = false;
        }
    }

    public void ChangeStateNormal()
    {
        // Same 50/50 roll as ChangeState without the teleport-attack chance.
        if (Random.value > 0.5f)
        {
            currentState = 1;
        }
        else
        {
            currentState = 2;
        }
        canGetHit = true;
    }
}

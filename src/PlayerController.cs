/*
 * Drives the player fighter: a tap outside the bottom fifth of the screen, or an arrow key, starts
 * a dash of distanceMove toward that side. Each frame of the dash a forward raycast looks for an
 * enemy and calls Attack once. CastAttack then damages every enemy on the ray and FinishAttack
 * schedules the return to idle. The isUsingSkill and isAttacking flags block new input until the
 * attack, throw or skill paths clear them. While nothing runs, the body bobs up and down, and Die
 * counts hits down to the death animation and game over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : AbstractPlayerController
{
    /// <summary>
    /// Set by the last PlayerController to run Awake; the skill, item and UI scripts reach the
    /// player through it.
    /// </summary>
    public static PlayerController Instance;
    /// <summary>
    /// Seconds to wait before idle after a miss (DELAY_MISS) or a hit (DELAY_HIT); CastAttack
    /// copies one of them into delayToReturnIdle.
    /// </summary>
    public float DELAY_MISS = 0.4f;
    public float DELAY_HIT = 0.25f;
    /// <summary>
    /// Set when a dash starts; dashes are refused until a successful CastAttack, AutoReturnToIdle,
    /// Throw or UseSkill clears it.
    /// </summary>
    public bool isAttacking;                //kiểm tra xem đang đánh hay ko
    /// <summary>
    /// Read from DataScript in Awake; currentHealth stays between 0 and this, since Die removes 1
    /// per hit and IncreaseHealth adds 1 only below it.
    /// </summary>
    public int maxHealth;
    public int currentHealth;
    public GameObject healthBar;
    public bool isDie;
    private float invisibleTime;
    /// <summary>
    /// While false, Die returns at once; BlinkOut clears it for the blink, and
    /// BuuCombo.ChangeToLoop sets it again.
    /// </summary>
    public bool canGetHit;
    public Renderer sprite;
    /// <summary>
    /// True from the start of a dash, throw or skill until CastAttack, an idle animation handler or
    /// a skill's return-to-idle clears it; while true, dashes are refused and the bob is paused.
    /// </summary>
    public bool isUsingSkill;
    public GameObject missAnimation;
    public GameObject throwItem;
    public Transform throwPosition;
    private bool canClick;
    /// <summary>
    /// Bob direction; each frame the body moves floatSpeed * deltaTime up or down.
    /// </summary>
    public bool floatUp;
    public float floatSpeed;
    public float timeFloat;
    public bool checkCallSwitchDirection;
    /// <summary>
    /// Its bounds centre is the origin of every attack raycast.
    /// </summary>
    public BoxCollider2D boxCollider;           //for moving
    /// <summary>
    /// Swapped in by TransformToSuperState, and speed and distance also by BuffAttack; the private
    /// normal* fields keep the Awake values for restoring.
    /// </summary>
    public float superMoveSpeed;
    public float superAtkLength;
    private float normalMoveSpeed;
    private float normalAtkLength;
    public float superDistanceMove;
    private float normalDistanceMove;
    public int atkDamage;
    public int superAtkDamage;
    /// <summary>
    /// Animation state for a normal-state dash: "Move", or "FastMove" while BuffAttack is in
    /// effect.
    /// </summary>
    private string moveName;

    /// <summary>
    /// Counts down every bobbing frame; when it drops below zero it is reset to FLOAT_COOLDOWN and
    /// floatUp flips.
    /// </summary>
    public float floatCooldown;
    public float FLOAT_COOLDOWN;
    /// <summary>
    /// Overwritten by CastAttack and StopAutoReturnThread before FinishAttack reads it.
    /// </summary>
    public float delayToReturnIdle = 0.25f;
    /// <summary>
    /// BlinkOut length and toggle period; with 0.1 and 1.2 each toggle adds about 0.083 to its
    /// counter, giving about 12 toggles over roughly 1.2 seconds.
    /// </summary>
    public float duration = 1.2f;
    public float blinkTime = 0.1f;
    public float delayThrow = 0.15f;

    public static float INVISIBLE_COOLDOWN = 1.5f;

    /// <summary>
    /// Calls the base Awake first, then caches components and records the normal speed, attack
    /// length and dash distance that FinishSuperState and NormalAttack restore.
    /// </summary>
    void Awake()
    {
        base.Awake();
        Instance = this;
        sprite = GetComponentInChildren<Renderer>();
        maxHealth = DataScript.Instance.GetCurrentHealth();
        currentHealth = maxHealth;
        boxCollider = GetComponent<BoxCollider2D>();
        normalMoveSpeed = moveSpeed;
        normalAtkLength = attackLength;
        normalDistanceMove = distanceMove;
        atkDamage = 1;
        moveName = "Move";
    }
    
    void Update ()
    {
		// Taps in the bottom fifth, or while paused, are ignored. On a 1080x1920 screen y must
		// exceed 384, and a tap exactly at x = 540 moves neither way.
		if(Input.GetMouseButtonDown(0)) {
            if(Input.mousePosition.y > Screen.height/5 && GameStateManager.Instance().gameState != GameState.Paused){
            if(Input.mousePosition.x > Screen.width/2){
                //Right
                MoveRight();
            }
            if(Input.mousePosition.x < Screen.width/2){
                //left
                MoveLeft();
            }
            }
        }

        // Bobbing runs only while no dash or skill is in progress.
        if(!isUsingSkill) {
            //Flying
            Vector2 target = transform.position;
            if (floatUp) {
                target.y += floatSpeed * Time.deltaTime;
            } else {
                target.y -= floatSpeed * Time.deltaTime;
            }

            floatCooldown -= Time.deltaTime;
            if(floatCooldown < 0) {
                checkCallSwitchDirection = false;
                floatCooldown = FLOAT_COOLDOWN;
                floatUp = !floatUp;
            }
            transform.position = target;
        }

        //moving
        if(Input.GetKeyDown(KeyCode.RightArrow)) {
            //Move Right
            MoveRight();
        }
        // Arrow keys skip the pause and screen-area checks that taps go through.
        if(Input.GetKeyDown(KeyCode.LeftArrow)) {
            //Move Left
            MoveLeft();
        }

        //raycast demo
        detector.DrawRay(boxCollider.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);

    }

    /// <summary>
    /// Flips floatUp after timeFloat seconds and clears checkCallSwitchDirection.
    /// </summary>
    IEnumerator SwitchFloatDirection() {
        yield return new WaitForSeconds(timeFloat);
        floatUp = !floatUp;
        checkCallSwitchDirection = false;
    }

    //moving
    public virtual void MoveRight() {
        // Refused while a skill or dash is running, while isAttacking is still set, or after
        // death.
        if (isUsingSkill) {
            return;
        }
        if (!isAttacking && !isDie) {                    //khi đang nhân vật ko đánh
            isUsingSkill = true;
			// Stopping coroutines cancels a pending AutoReturnToIdle or earlier Move, so neither
			// can play Idle or clear isAttacking during this dash.
			StopAllCoroutines();                //dừng tất cẩ Coroutine trước đó
            isAttacking = true;                 //đánh là đúng
            ChangeDirection("right");           //đổi hướng nhân vật

            // The target is distanceMove to the side at the current height; from x = 2 with
            // distanceMove 3 the target is x = 5.
            Vector2 target = new Vector2(transform.position.x + distanceMove, transform.position.y);

            //animation
            if (!isInSuperState) {
                animator.Play(moveName);        //chạy nhanh
            } else {
                animator.Play("MoveSuper");
            }
            //coroutine
            StartCoroutine("Move", target);   //Move
        }
    }

    /// <summary>
    /// Mirror of MoveRight, with the target distanceMove to the left.
    /// </summary>
    public virtual void MoveLeft() {
        if (isUsingSkill) {
            return;
        }
        if (!isAttacking & !isDie) {
            isUsingSkill = true;
            StopAllCoroutines();
            if (!isInSuperState) {
                animator.Play(moveName);
            } else {
                animator.Play("MoveSuper");
            }
            isAttacking = true;
            ChangeDirection("left");

            Vector2 target = new Vector2(transform.position.x - distanceMove, transform.position.y);
            
            StartCoroutine("Move", target);
        }
    }

    /// <summary>
    /// Tutorial dash: skips the busy and death checks, stops no coroutines and plays "Move" in
    /// either state.
    /// </summary>
    public void MoveRightInTutorial() {
        ChangeDirection("right");           //đổi hướng nhân vật
        
        Vector2 target = new Vector2(transform.position.x + distanceMove, transform.position.y);

        //animation
        animator.Play("Move");
        //coroutine
        StartCoroutine("Move", target);
    }

    /// <summary>
    /// Tutorial dash to the left; unlike the right one, it picks "MoveSuper" in super state.
    /// </summary>
    public void MoveLeftInTutorial() {
        ChangeDirection("left");

        Vector2 target = new Vector2(transform.position.x - distanceMove, transform.position.y);

        if (!isInSuperState) {
            animator.Play("Move");
        } else {
            animator.Play("MoveSuper");
        }
        StartCoroutine("Move", target);
    }

    /// <summary>
    /// Steps toward the target by moveSpeed * deltaTime each frame and casts forward. On the first
    /// frame an Enemy is in the cast, it calls Attack and retargets so the dash ends shortly past
    /// the current x. If no enemy was met by the target, Attack is called at the end anyway, so
    /// every dash ends in exactly one Attack.
    /// </summary>
    public IEnumerator Move(Vector2 target) {
        bool stopMove = false;
        bool hasAttacked = false;
        while (Vector2.Distance(gameObject.transform.position, target) > 0 && !stopMove) {
            transform.position = Vector2.MoveTowards(transform.position, target, moveSpeed * Time.deltaTime);

            //raycast
            hits = detector.DetectedCollision(boxCollider.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
            if(hits.Length > 1 && !hasAttacked) {
                foreach(RaycastHit2D cast in hits) {
                    if(cast.collider.tag == "Enemy") {
                        Attack();
                        hasAttacked = true;
                        // +1 when facing right, -1 when facing left; at x = 4 facing left with
                        // deltaXMoveAfterAtk 0.5, the new target x is 3.5.
                        float heso = (currentDirection == "right") ? 1 : -1;
                        target = new Vector2(transform.position.x + deltaXMoveAfterAtk * heso, target.y);
                        break;
                    }
                }
            }

            // Yielding null gives one step per frame.
            yield return null;
        }
        if (!hasAttacked)
            Attack();
    }

    //casting attack
    public virtual void CastAttack() {
        // Damages every collider tagged Enemy on the forward cast. Any hit sets DELAY_HIT and
        // clears isAttacking at once, so a new dash may begin before Idle plays. Otherwise the
        // miss sound and missAnimation play with DELAY_MISS. Every path schedules the idle return
        // and clears isUsingSkill.
        bool hasSuccessAttack = false;

        //raycast
        hits = detector.DetectedCollision(boxCollider.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);

        // A cast with fewer than two hits counts as a miss.
        if(hits.Length > 1) {
            foreach(RaycastHit2D cast in hits) {
                if(cast.collider.tag == "Enemy") {
                    //sound
                    SoundManager.Instance.MakeRandomHitSound();
                    SpecialEffectsHelper.Instance.GenRandomEffect(cast.collider.gameObject);
                    // Damage comes from atkDamage (1, or 2 under BuffAttack), or from
                    // superAtkDamage in super state.
                    if(!isInSuperState) {
                        cast.collider.gameObject.GetComponent<AbstractEnemyScript>().Die(atkDamage);
                    } else {
                        cast.collider.gameObject.GetComponent<AbstractEnemyScript>().Die(superAtkDamage);
                    }
                    if (!hasSuccessAttack) {
                        hasSuccessAttack = true;
                        delayToReturnIdle = DELAY_HIT;
                    }
                }
            }
            if(hasSuccessAttack) {
                isAttacking = false;
                delayToReturnIdle = DELAY_HIT;
                FinishAttack();
            } else {
                //sound
                SoundManager.Instance.MakeMissSound();

                missAnimation.SetActive(true);
                delayToReturnIdle = DELAY_MISS;
                FinishAttack();
            }
        } else {
            //sound
            SoundManager.Instance.MakeMissSound();

            missAnimation.SetActive(true);
            delayToReturnIdle = DELAY_MISS;
            FinishAttack();
        }
        isUsingSkill = false;
    }

    //coroutine to auto return to idle
    public void FinishAttack() {
        // Started by name, which lets StopAutoReturnThread cancel it with StopCoroutine by the
        // same name.
        StartCoroutine("AutoReturnToIdle", delayToReturnIdle);
    }

    //animationAttack handle auto return to idle
    protected IEnumerator AutoReturnToIdle(float time) {
        yield return new WaitForSeconds(time);
        // A player who died during the wait is left alone, so Dying is not replaced by Idle.
        if (!isDie) {
            isAttacking = false;
            if (!isInSuperState) {
                animator.Play("Idle");
            } else {
                animator.Play("IdleSuper");
            }
        }
    }

    /// <summary>
    /// Lets skill scripts schedule the idle return with their own delay.
    /// </summary>
    public void AutoReturn(float time) {
        StartCoroutine("AutoReturnToIdle", time);
    }

    /// <summary>
    /// Cancels every pending AutoReturnToIdle and resets delayToReturnIdle to DELAY_MISS.
    /// </summary>
    public void StopAutoReturnThread() {
        StopCoroutine("AutoReturnToIdle");
        delayToReturnIdle = DELAY_MISS;
    }

    /// <summary>
    /// Cancels running coroutines and marks a skill in progress; isUsingSkill stays true until
    /// AutoReturnIdleAfterThrow or another reset clears it.
    /// </summary>
    public virtual void Throw() {
        StopAllCoroutines();
        isUsingSkill = true;
        isAttacking = false;
        if (!isInSuperState) {
            animator.Play("Throw");
        } else {
            animator.Play("ThrowSuper");
        }
    }

    /// <summary>
    /// Damage changes through the isInSuperState check in CastAttack and the super animation names,
    /// not here.
    /// </summary>
    public void TransformToSuperState() {
        isInSuperState = true;
        moveSpeed = superMoveSpeed;
        attackLength = superAtkLength;
        distanceMove = superDistanceMove;
    }

    /// <summary>
    /// Damage becomes 2 with super speed and dash distance, but attack length and the super flag
    /// stay as they are; NormalAttack undoes it.
    /// </summary>
    public void BuffAttack() {
        atkDamage = 2;
        moveSpeed = superMoveSpeed;
        distanceMove = superDistanceMove;
        moveName = "FastMove";
    }

    public void NormalAttack() {
        atkDamage = 1;
        moveSpeed = normalMoveSpeed;
        distanceMove = normalDistanceMove;
        moveName = "Move";
    }

    public void FinishSuperState() {
        isInSuperState = false;
        moveSpeed = normalMoveSpeed;
        attackLength = normalAtkLength;
        distanceMove = normalDistanceMove;
    }

    /// <summary>
    /// Spends one item through DataScript, refreshes the item UI, spawns throwItem at throwPosition
    /// and then starts the return to idle.
    /// </summary>
    public void ThrowItem() {
        //Reduce amount
        DataScript.Instance.UseItem();
        UI_Item.instance.UpdateItem();

        Instantiate(throwItem, throwPosition.position, throwPosition.rotation);
        StartCoroutine("AutoReturnIdleAfterThrow");
    }

    /// <summary>
    /// Frees input at once by clearing isUsingSkill and stopping any pending AutoReturnToIdle, then
    /// after delayThrow plays the idle animation unless the player is dead.
    /// </summary>
    public IEnumerator AutoReturnIdleAfterThrow() {
        PlayerController.Instance.isUsingSkill = false;
        StopAutoReturnThread();
        yield return new WaitForSeconds(delayThrow);

        if (!isDie) {
            if (!isInSuperState) {
                animator.Play("Idle");
            } else {
                animator.Play("IdleSuper");
            }
        }
    }

    /// <summary>
    /// Called by skill scripts: blocks dashes, cancels this component's coroutines and clears
    /// isAttacking.
    /// </summary>
    public void UseSkill() {
        isUsingSkill = true;
        StopAllCoroutines();
        isAttacking = false;
    }

    /// <summary>
    /// Makes the player unhittable, toggles the renderer every blinkTime for about duration
    /// seconds, then shows it and waits 0.2 seconds more before hits count again.
    /// </summary>
    public IEnumerator BlinkOut() {
        canGetHit = false;
        invisibleTime = INVISIBLE_COOLDOWN;
        double i = 0;
        while(i < 1) {
            sprite.enabled = !sprite.enabled;
            yield return new WaitForSeconds(blinkTime);
            i += blinkTime * (1 / duration);
        }
        sprite.enabled = true;
        yield return new WaitForSeconds(0.2f);

        canGetHit = true;
    }

    //dying
    public override void Die(string directionOfAttack) {
        // Ignores hits while canGetHit is false or after death; otherwise it removes one health
        // point, updates the bar and spawns an effect. With health left the player blinks. At zero
        // the player dies: the body is pushed away from the attacker, Dying plays and the
        // game-over coroutine starts.
        if (!canGetHit) {
            return;
        }

        // The push force: an attack from "right" gives (-220, 300) and any other side gives (220,
        // 300).
        float xForce = 220f;
        float yForce = 300f;

        if (isDie) {
            return;
        }
        currentHealth -= 1;

        //update health bar
        UpdateHealthBar();

        SpecialEffectsHelper.Instance.GenRandomEffect(gameObject);

        if(currentHealth > 0) {
            //blink
            BlinkScript.instance.BlinkWhenGetHit();
        } else {
            // Resets any slowdown, such as the 0.2 or 0.5 that SkillHelper sets, so the death
            // animation and game over run at normal speed.
            Time.timeScale = 1;

            // A non-kinematic body lets the AddForce push move the player.
            GetComponent<Rigidbody2D>().isKinematic = false;
            isDie = true;
            StopAllCoroutines();
            SkillCenter.instance.StopAllCoroutines();
            if(directionOfAttack == "right") {
                ChangeDirection("right");
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(-xForce, yForce));
            } else {
                ChangeDirection("left");
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(xForce, yForce));
            }
            GameController.Instance.StartCoroutine("GameOver");
        }
        
	}

    /// <summary>
    /// Scales the bar's x by the health fraction; 2 of 5 gives 0.4. The float cast keeps integer
    /// division from rounding it to 0.
    /// </summary>
    public void UpdateHealthBar() {
        float percent = (float)currentHealth / maxHealth;
        healthBar.transform.localScale = new Vector3(percent, 1, 1);
    }

    //Animation handle
    public void PreventIsUsingSkillTrueWhenIdle() {
        // Clears isUsingSkill so dashes are accepted again.
        isUsingSkill = false;
    }

    public void IncreaseHealth() {
        // Health is capped at maxHealth, and the bar is refreshed even when already full.
        if(currentHealth < maxHealth)
            currentHealth += 1;
        UpdateHealthBar();
    }

    public void SwitchDirection() {
        // Any direction other than "right" turns the player right.
        if (currentDirection == "right") {
            ChangeDirection("left");
        } else {
            ChangeDirection("right");
        }
    }
}

/*
 * Drives a floating melee enemy that walks along currentDirection, bobs up and down, and each
 * frame casts a ray of attackLength ahead to look for the Player. When the Player is in range, the
 * enemy stops and plays either a one-time skill attack or a random melee attack. Coroutines later
 * return it to Idle and clear isAttacking. CastAttack and Shoot deal the damage or spawn the
 * projectile when they are called. Damage goes through the Die methods, which either stun the
 * enemy and push it back until Update counts stunCooldown down to EndStun, or kill it with a
 * physics knock-back, an item drop and RealDie.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyScript : AbstractEnemyScript
{
    /// <summary>
    /// Once set, Update, the Die methods and the trigger handler return early.
    /// </summary>
    public bool isDie;
    /// <summary>
    /// Hit points: Die subtracts 1 and Die(int) subtracts the damage, and any result of 0 or below
    /// kills.
    /// </summary>
    public int health = 1;

    /// <summary>
    /// Compared against "left" and "right". GetIntDirection turns it into -1 or +1 for walking, and
    /// the ray direction follows it.
    /// </summary>
    public string currentDirection = "right";
    public float moveSpeed;
    public bool isRunning;


    public bool isNearPlayer;
    public float attackLength;

    /// <summary>
    /// The side the enemy came from. SetSide points currentDirection the opposite way, and PullBack
    /// and the death knock-back read it.
    /// </summary>
    public string currentSide = "right";
    public float smallDelayAfterAttack;
    public bool isAttacking;
    /// <summary>
    /// Handle to the pending return-to-idle coroutine, kept so GetHit can stop it before starting a
    /// new one.
    /// </summary>
    protected IEnumerator autoReturnIdle;
    public float delayToReturnIdle = 0.3f;
    /// <summary>
    /// Subtracted from delayToReturnIdle in both return coroutines. With both at 0.3 the second
    /// wait is zero; raising delayToReturnIdle to 0.5 gives a 0.2 s wait.
    /// </summary>
    public static float DELAY_TO_RETURN_IDLE = 0.3f;
    /// <summary>
    /// Cleared before each ray scan. If no Player is found, it stays false and Update resumes
    /// running.
    /// </summary>
    protected bool checkNearPlayer;
    private string origionalDirection;

    public bool isStun;
    /// <summary>
    /// Seconds of stun left. A non-lethal hit sets it from MAX_STUN_COOLDOWN, and Update counts it
    /// down to EndStun.
    /// </summary>
    public float stunCooldown;
    public float MAX_STUN_COOLDOWN;
    public float deltaXPullback;
    public float speedPullBack;
    public bool floatUp;
    public float floatSpeed;
    public float timeFloat;
    /// <summary>
    /// Guard that keeps only one SwitchFloatDirection pending. That coroutine clears it, and so
    /// does a non-lethal hit, because StopAllCoroutines cancels the coroutine before it can.
    /// </summary>
    public bool checkCallSwitchDirection;
    public BoxCollider2D boundOfObject;

    // Start is called before the first frame update
    void Start()
    {
        this.boundOfObject = GetComponent<BoxCollider2D>();
        // A random bob speed and half-period give each enemy a slightly different float motion.
        this.floatSpeed = Random.Range(0.1f, 0.15f);
        this.timeFloat = Random.Range(0.6f, 0.7f);

        // check skill
        if(this.hasSkill)
        {
            // On levels above 15, an enemy with hasSkill has a one-in-two chance of arming its
            // skill. The ray is lengthened to 3.8–4 units so the skill fires from farther away,
            // and hasUseSkill is cleared so the first contact picks SkillAttack, which restores
            // origionalAtkLength.
            if (Random.value > 0.5f && Spawner.instance.GetCurrentLevel() > 15)
            {
                this.origionalAtkLength = this.attackLength;
                this.attackLength = Random.Range(3.8f, 4f);
                this.hasUseSkill = false;
            }
        }
        
    }

    void Update()
    {
        if (this.isDie)
        {
            return;
        }
        // Works on a copy of the position and writes it back, so the horizontal and vertical
        // changes land together.
        var position = (Vector2)transform.position;

        // Walks only while running and not attacking. For example, moveSpeed 2 facing left moves
        // -2 units per second.
        if (isRunning)
        {
            if (!this.isAttacking)
            {
                if (!this.isDie)
                {
                    position.x += (moveSpeed * this.GetIntDirection() * Time.deltaTime);
                }

            }
        }

        // Bobbing and its timer pause while the skill plays. currentFLoatTime counts down, and
        // each time it drops below zero the float direction flips and the timer restarts at
        // timeFloat.
        if(!this.isUsingSkill)
        {
            if (this.floatUp)
            {
                position.y += this.floatSpeed * Time.deltaTime;
            }
            else
            {
                position.y -= this.floatSpeed * Time.deltaTime;
            }


            transform.position = position;
            this.currentFLoatTime -= Time.deltaTime;
            if (this.currentFLoatTime < 0)
            {
                if (this.floatUp)
                {
                    this.floatUp = false;
                }
                else
                {
                    this.floatUp = true;
                }
                this.currentFLoatTime = this.timeFloat;
            }
        }
        // Written again outside the branch so the horizontal move still applies while the skill
        // pauses bobbing.
        transform.position = position;

        

        // use ray cast
        this.detector.DrawRay(this.boundOfObject.bounds.center, this.currentDirection == "right" ? Vector2.right : Vector2.left, this.attackLength);
        // The ray runs from the collider centre in currentDirection for attackLength units.
        this.hits = this.detector.DetectedCollision(this.boundOfObject.bounds.center, this.currentDirection == "right" ? Vector2.right : Vector2.left, this.attackLength);
        this.checkNearPlayer = false;
        
        // At least two hits are required before any of them is checked for the Player tag.
        if(this.hits.Length > 1)
        {
            foreach (var hitEle in this.hits)
            {
                if(hitEle.collider.tag == "Player")
                {
                    this.isRunning = false;
                    this.isNearPlayer = true;
                    this.checkNearPlayer = true;
                    break;
                }
            }
        }
        // No Player was in range this frame, so the enemy leaves the near state and starts running
        // again.
        if(!this.checkNearPlayer)
        {
            this.isNearPlayer = false;
            this.isRunning = true;
        }

        if (this.isNearPlayer)
        {
           

                // Attacks only when not already attacking, dead or stunned. hasUseSkill is false
                // only while an armed skill is unused, so the skill fires once and later contacts
                // use Attack.
                if (!isAttacking && !this.isDie && !this.isStun)
                {

                    if(!this.hasUseSkill)
                    {
                        this.SkillAttack();
                    }
                    else
                    {
                        this.Attack();
                    }
                                  

                }
        }

       // EndStun also clears isAttacking, which a hit can leave set because StopAllCoroutines
       // cancels the return coroutine.
       if(this.isStun)
        {
            this.stunCooldown -= Time.deltaTime;
            if(this.stunCooldown < 0)
            {
                this.EndStun();
            }
        }
    }


    /// <summary>
    /// Flips floatUp after timeFloat seconds and frees the guard so the next flip can be scheduled.
    /// </summary>
    protected IEnumerator SwitchFloatDirection ()
    {
        yield return new WaitForSeconds(timeFloat);
        this.floatUp = !this.floatUp;
        this.checkCallSwitchDirection = false;
    }

    public void Shoot()
    {
        var skill = Instantiate(this.skillObject, this.spawmSkillPoint.position, this.spawmSkillPoint.rotation);

        Debug.Log(this.transform.rotation.y);
        // A non-zero y component of the rotation quaternion means the enemy is turned about Y (1
        // for 180 degrees), so the projectile is told "right"; an unrotated enemy sends "left".
        if (this.transform.rotation.y != 0)
        {
            skill.SendMessage("SetSide", "right");
        }
        else
        {
            skill.SendMessage("SetSide", "left");

        }
    }

    /// <summary>
    /// Plays a random entry of attackNames (the int Range excludes its upper bound) and starts the
    /// return coroutine. isAttacking stays true until that coroutine finishes.
    /// </summary>
    protected virtual void Attack()
    {
        this.isAttacking = true;
        var random = Random.Range(0, this.attackNames.Length);
        this.animator.Play(this.attackNames[random]);

        this.autoReturnIdle = AutoReturnToIdle();
        StartCoroutine(this.autoReturnIdle);
        
    }

    private bool isUsingSkill = false;
    private bool hasUseSkill = true;
    public string[] attackNames;
    public float origionalAtkLength;
    public GameObject skillObject;
    public Transform spawmSkillPoint;
    public bool hasSkill;

    /// <summary>
    /// Marks the skill used so it never repeats, then plays "Skill" and restores the normal attack
    /// length, so the next detection needs the Player much closer.
    /// </summary>
    protected virtual void SkillAttack()
    {
        this.isAttacking = true;
        this.isUsingSkill = true;
        this.hasUseSkill = true;
        this.animator.Play("Skill");

        this.autoReturnIdle = AutoReturnToIdleAfterSkill();
        this.attackLength = this.origionalAtkLength;
        StartCoroutine(this.autoReturnIdle);
    }

    /// <summary>
    /// Repeats the ray scan at hit time, so the Player is hurt only if still in range. The first
    /// Player hit gets a hit sound and Die with currentSide.
    /// </summary>
    public void CastAttack()
    {
        this.hits = this.detector.DetectedCollision(this.boundOfObject.bounds.center, this.currentDirection == "right" ? Vector2.right : Vector2.left, this.attackLength);
        if (this.hits.Length > 1)
        {
            foreach (var hitEle in this.hits)
            {
                if (hitEle.collider.tag == "Player")
                {
                    SoundManager.Instance.MakeRandomHitSound();
                    hitEle.collider.gameObject.GetComponent<AbstractPlayerController>().Die(this.currentSide);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// After delayAfterSkill seconds it goes back to Idle and resumes bobbing. After the extra
    /// delay it frees the enemy to attack again, replaying Running if the Player has left range.
    /// </summary>
    protected IEnumerator AutoReturnToIdleAfterSkill()
    {
        yield return new WaitForSeconds(this.delayAfterSkill);
        this.animator.Play("Idle");
        this.isUsingSkill = false;
        yield return new WaitForSeconds(delayToReturnIdle - DELAY_TO_RETURN_IDLE);
        this.isAttacking = false;
        if (!this.isNearPlayer)
        {
            this.animator.Play("Running");
        }
    }

    /// <summary>
    /// Same sequence for ordinary attacks, timed by smallDelayAfterAttack.
    /// </summary>
    protected IEnumerator AutoReturnToIdle()
    {
        yield return new WaitForSeconds(smallDelayAfterAttack);
        this.animator.Play("Idle");
        this.isUsingSkill = false;
        yield return new WaitForSeconds(delayToReturnIdle - DELAY_TO_RETURN_IDLE);
        this.isAttacking = false;

        if (!this.isNearPlayer)
        {
            this.animator.Play("Running");
        }
    }

    /// <summary>
    /// Any hit that leaves health above 0 only stuns. For example, health 2 drops to 1 and the
    /// enemy is stunned; the next hit takes it to 0 and kills it.
    /// </summary>
    public override void Die()
    {
        const float xForce = 220f;
        const float yForce = 300f;

        if (this.isDie)
        {
            return;
        }

        this.health--;
        if (this.health > 0)
        {
            //get damaged
            this.isStun = true;
            this.isRunning = false;
            // Cancels pending attack and float coroutines before starting the knock-back, which is
            // started by name.
            this.StopAllCoroutines();
            this.checkCallSwitchDirection = false;
            this.animator.Play("GetHit");
            this.stunCooldown = this.MAX_STUN_COOLDOWN;

            this.StartCoroutine("PullBack");
            return;
        }

        // Death hands the body to physics: it becomes non-kinematic so the force below can throw
        // it, is retagged "Enemy_Die" and rolls its item drop once.
        this.GetComponent<Rigidbody2D>().isKinematic = false;
        this.StopAllCoroutines();
        this.isDie = true;
        this.gameObject.tag = "Enemy_Die";
        this.GetComponent<ItemDrop>().DropItem();

        

        // Thrown away from the side it came from: from the right it gets (+220, 300), from the
        // left (-220, 300). Its facing flips through ChangeDirection.
        if(this.currentSide =="right")
        {

            this.ChangeDirection("left");
            this.animator.Play("Dying");
            rig2D.AddForce(new Vector2(xForce, yForce));

        }
        else
        {
            this.ChangeDirection("right");
            this.animator.Play("Dying");
            rig2D.AddForce(new Vector2(-1 * xForce, yForce));
        }
        RealDie();
    }

    /// <summary>
    /// Same as Die but subtracts damage. Health 3 hit for 2 is stunned at 1, and a second such hit
    /// leaves -1 and kills.
    /// </summary>
    public override void Die(int damage)
    {
        const float xForce = 220f;
        const float yForce = 300f;

        if (this.isDie)
        {
            return;
        }

        this.health -= damage;
        if (this.health > 0)
        {
            //get damaged
            this.isStun = true;
            this.isRunning = false;
            this.StopAllCoroutines();
            this.checkCallSwitchDirection = false;
            this.animator.Play("GetHit");
            this.stunCooldown = this.MAX_STUN_COOLDOWN;

            this.StartCoroutine("PullBack");
            return;
        }

        this.GetComponent<Rigidbody2D>().isKinematic = false;
        this.StopAllCoroutines();
        this.isDie = true;
        this.gameObject.tag = "Enemy_Die";
        this.GetComponent<ItemDrop>().DropItem();



        if (this.currentSide == "right")
        {

            this.ChangeDirection("left");
            this.animator.Play("Dying");
            rig2D.AddForce(new Vector2(xForce, yForce));

        }
        else
        {
            this.ChangeDirection("right");
            this.animator.Play("Dying");
            rig2D.AddForce(new Vector2(-1 * xForce, yForce));
        }
        RealDie();
    }


    /// <summary>
    /// Kills outright whatever the remaining health, skipping the stun branch.
    /// </summary>
    public override void DieBySkill()
    {
        const float xForce = 220f;
        const float yForce = 300f;

        if (this.isDie)
        {
            return;
        }

        this.health = 0;

        this.GetComponent<Rigidbody2D>().isKinematic = false;
        this.StopAllCoroutines();
        this.isDie = true;
        this.gameObject.tag = "Enemy_Die";
        this.GetComponent<ItemDrop>().DropItem();



        if (this.currentSide == "right")
        {

            this.ChangeDirection("left");
            this.animator.Play("Dying");
            rig2D.AddForce(new Vector2(xForce, yForce));

        }
        else
        {
            this.ChangeDirection("right");
            this.animator.Play("Dying");
            rig2D.AddForce(new Vector2(-1 * xForce, yForce));
        }
        RealDie();
    }

    /// <summary>
    /// Replaces any pending return coroutine so the idle timing restarts from this hit.
    /// </summary>
    public void GetHit()
    {
        this.StopCoroutine(this.autoReturnIdle);
        this.animator.Play("GetHit");
        this.autoReturnIdle = AutoReturnToIdle();
        StartCoroutine(this.autoReturnIdle);
        
    }

    public float delayAfterSkill;
    public float currentFLoatTime;

    
    /// <summary>
    /// Slides the enemy deltaXPullback units toward the side it came from, stepping speedPullBack
    /// per second with MoveTowards, then plays Idle after 0.2 s if it is still alive. For example,
    /// from the right at x 0 with deltaXPullback 1, it moves to x 1.
    /// </summary>
    public IEnumerator PullBack()
    {
        var curX = this.transform.position.x;
        float deltaX;

        if (this.currentSide == "left")
        {
            deltaX = -1 * this.deltaXPullback;
        }
        else
        {
            deltaX = this.deltaXPullback;
        }
       

        var targetPoint = new Vector2(curX + deltaX, this.transform.position.y);

        // For "left" the loop runs while x is above the target; otherwise it runs while x is below
        // it.
        while (this.currentSide == "left" ? this.transform.position.x > targetPoint.x : this.transform.position.x < targetPoint.x && !this.isDie)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, targetPoint, this.speedPullBack * Time.deltaTime);
            yield return null;
        }
        

        yield return new WaitForSeconds(0.2f);
        if (!this.isDie)
        {
            this.animator.Play("Idle");
        }
       
        yield return new WaitForSeconds(0.5f);

    }

    protected void ChangeDirection(string direction)
    {
        if (this.currentDirection == direction)
        {
            return;
        }

        this.currentDirection = direction;

    }

    /// <summary>
    /// An enemy placed on the right faces and walks left, and vice versa.
    /// </summary>
    public void SetSide(string side)
    {
        this.currentSide = side;
        if(side == "right")
        {
            this.currentDirection = "left";
        }
        else
        {
            this.currentDirection = "right";
        }
    }


    /// <summary>
    /// Scales the current speed; ratio 1.5 turns 2 into 3.
    /// </summary>
    public virtual void MulSpeed(float ratio)
    {
        this.moveSpeed *= ratio;
    }


    /// <summary>
    /// Replays Running only if the Player is out of range and the enemy is alive.
    /// </summary>
    public void EndStun()
    {
        this.isStun = false;
        this.isAttacking = false;

        if (!this.isNearPlayer && !this.isDie)
        {
            this.animator.Play("Running");
        }
    }

    /// <summary>
    /// Reads facing from the transform rotation rather than currentDirection: an unrotated object
    /// counts as facing right.
    /// </summary>
    protected string GetDirection()
    {
        if (this.gameObject.transform.rotation.y == 0)
        {
            return "right";
        }

        return "left";
    }

    /// <summary>
    /// Wraps the enemy around. Touching BoxPointRight while facing right moves it to BoxPointLeft's
    /// x, and the reverse applies when facing left; its height is kept.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (this.isDie)
        {
            return;
        }
        if (GetDirection() == "right")
        {
            if (other.tag == "BoxPointRight")
            {
                var posReturn = BoxPointLeft.instance.gameObject.transform.position;
                this.gameObject.transform.position = new Vector2(posReturn.x, this.transform.position.y);
            }
        }
        else
        {
            if (other.tag == "BoxPointLeft")
            {
                var posReturn = BoxPointRight.instance.gameObject.transform.position;
                this.gameObject.transform.position = new Vector2(posReturn.x, this.transform.position.y);
            }
        }
    }

    public int GetIntDirection()
    {
        if (this.currentDirection == "left")
        {
            return -1;
        }

        return 1;
    }
}

/*
 * A floating robot enemy that runs across the screen, bobs up and down, and attacks when a forward
 * ray finds the player. Update drives movement, the float timing and detection. Attack plays the
 * attack animation and starts AutoReturnToIdle, which later clears isUsingSkill and isAttacking.
 * Shoot spawns a projectile and CastAttack kills a player found on the ray. While health stays
 * above zero, the Die overloads stun the robot and push it back. Otherwise they, like DieBySkill,
 * drop an item, fling the body and call RealDie. Edge triggers wrap the robot to the opposite
 * side.
 */
using UnityEngine;
using System.Collections;

public class RobotEnemy : AbstractEnemyScript {

    public GameObject skillObject;
    public Transform spawmSkillPoint;
    public Transform rayOrigion;
    public bool isDie;
    public float moveSpeed;
    public bool isRunning;
    public bool isNearPlayer;
    public float attackLength;
    public float smallDelayAfterAttack;
    /// <summary>
    /// Subtracted from delayToReturnIdle in AutoReturnToIdle. With both at 0.3, the second wait
    /// there is zero.
    /// </summary>
    public static float DELAY_TO_RETURN_IDLE = 0.3f;

    public bool isAttacking;
    protected IEnumerator autoReturnIdle;
    /// <summary>
    /// Set during each Update scan when a player is seen, and used to clear isNearPlayer when none
    /// is.
    /// </summary>
    protected bool checkNearPlayer;
    private string origionalDirection;
    public bool isStun;

    public bool floatUp;
    public float floatSpeed;
    public float timeFloat;
    /// <summary>
    /// True while a SwitchFloatDirection coroutine is pending, so only one runs at a time.
    /// </summary>
    public bool checkCallSwitchDirection;

    void Start()
    {
        // Each robot gets a random attack range from 3.6 to 4 units. The float overload of
        // Random.Range includes both ends.
        attackLength = Random.Range(3.6f, 4f);
    }

    public BoxCollider2D boundOfObject;

    public string currentDirection = "right";
    public string currentSide = "right";
    /// <summary>
    /// Starts at 1, so a single Die() call kills the robot unless this is set higher.
    /// </summary>
    public int health = 1;
    private bool isUsingSkill;
    public float delayToReturnIdle = 0.3f;

	void Update () {
        if (isDie)
        {
            return;
        }

        // Debug Ray
        detector.DrawRay(rayOrigion.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
		
        // Move throughout the screen
        Vector2 newPosition = transform.position;
        if (isRunning && !isAttacking && !isDie)
        {
            // Horizontal movement stops while attacking or while a player is near, because
            // isRunning is then false.
            newPosition.x += moveSpeed * GetIntDirection() * Time.deltaTime;
        }

        // Add floating
        if (floatUp)
        {
            // Both float branches schedule the same flip, and a new SwitchFloatDirection starts
            // only after the previous one has cleared the flag. For example, with timeFloat 1 the
            // robot sinks for 1 second, then rises for 1 second.
            if (!checkCallSwitchDirection)
            {
                StartCoroutine(SwitchFloatDirection());
                checkCallSwitchDirection = true;
            }
            newPosition.y += floatSpeed * Time.deltaTime;
        }
        else
        {
            if (!checkCallSwitchDirection)
            {
                StartCoroutine(SwitchFloatDirection());
                checkCallSwitchDirection = true;
            }
            newPosition.y -= floatSpeed * Time.deltaTime;
        }

        transform.position = newPosition;

        // Check Enemy around
        hits = detector.DetectedCollision(rayOrigion.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        // The flag is reset every frame, so once the player is out of the ray, running resumes
        // below.
        checkNearPlayer = false;
        if (hits.Length > 1)
        {
            foreach (RaycastHit2D cast in hits)
            {
                if (cast.collider.tag == "Player")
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
        
        // A stun blocks new attacks until EndStun clears it.
        if (isNearPlayer && !isAttacking && !isDie && !isStun)
        {
            Attack();
        }

	}

    /// <summary>
    /// Waits timeFloat seconds, flips floatUp, then clears the flag so Update can schedule the next
    /// flip.
    /// </summary>
    protected IEnumerator SwitchFloatDirection()
    {
        yield return new WaitForSeconds(timeFloat);
        floatUp = !floatUp;
        checkCallSwitchDirection = false;
    }

    /// <summary>
    /// isAttacking halts horizontal movement and repeat attacks until AutoReturnToIdle clears it.
    /// The enumerator is kept in autoReturnIdle so that GetHit can stop and restart it.
    /// </summary>
    protected void Attack()
    {
        isAttacking = true;
        isUsingSkill = true;
        animator.Play("SkillAttack");

        autoReturnIdle = AutoReturnToIdle();
        StartCoroutine(autoReturnIdle);
    }

    public void Shoot()
    {
        GameObject skill = Instantiate(skillObject, spawmSkillPoint.position, spawmSkillPoint.rotation) as GameObject;
        // SendMessage calls a SetSide method on the projectile's components, passing this robot's
        // side.
        skill.SendMessage("SetSide", currentSide);
    }

    /// <summary>
    /// Repeats the forward ray at the moment of the strike, so a player who has left the range is
    /// not hit. The first Player found gets Die with this robot's side.
    /// </summary>
    public void CastAttack()
    {
        // Check Enemy around
        hits = detector.DetectedCollision(rayOrigion.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        if (hits.Length > 1)
        {
            foreach (RaycastHit2D cast in hits)
            {
                if (cast.collider.tag == "Player")
                {
                    SoundManager.Instance.MakeRandomHitSound();
                    cast.collider.gameObject.GetComponent<AbstractPlayerController>().Die(currentSide);
                    break;
                }
            }
        }
        
    }

    /// <summary>
    /// The attack lock lasts smallDelayAfterAttack + (delayToReturnIdle − DELAY_TO_RETURN_IDLE).
    /// For example, 0.2 + (0.5 − 0.3) = 0.4 seconds pass before isAttacking clears. The Running
    /// animation resumes only if no player is near.
    /// </summary>
    protected IEnumerator AutoReturnToIdle()
    {
        yield return new WaitForSeconds(smallDelayAfterAttack);
        animator.Play("Idle");
        isUsingSkill = false;
        yield return new WaitForSeconds(delayToReturnIdle - DELAY_TO_RETURN_IDLE);
        isAttacking = false;
        if (!isNearPlayer)
        {
            animator.Play("Running");
        }
    }

    /// <summary>
    /// Each call removes one health point. A survivor is stunned and pushed back, and isStun stays
    /// set until EndStun is called.
    /// </summary>
    public override void Die()
    {
        float xForce = 220f;
        float yForce = 300f;

        if (isDie)
        {
            return;
        }
        health--;
        if (health > 0)
        {
            isStun = true;
            isRunning = false;
            // Stopping all coroutines cancels a pending float flip and any return to idle.
            // checkCallSwitchDirection is therefore cleared so Update can schedule a new flip, and
            // a set isAttacking remains until EndStun.
            StopAllCoroutines();
            checkCallSwitchDirection = false;
            animator.Play("GetHit");
            StartCoroutine("PullBack");
        }
        else
        {
            // Turning off kinematic mode hands the body to physics, so the force below can fling
            // it.
            gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            StopAllCoroutines();
            isDie = true;
            
            // Retagged so that tag checks no longer see it as "Enemy".
            gameObject.tag = "Enemy_Die";

            GetComponent<ItemDrop>().DropItem();

            // Die animation
            if (currentSide == "right")
            {
                // The robot turns to face the side opposite currentSide, and the force pushes it
                // away from that side: on the right it gets (220, 300), on the left (-220, 300).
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

            RealDie();
        }
    }

    /// <summary>
    /// Works like Die() but subtracts damage. For example, health 3 with damage 2 leaves 1 and
    /// stuns, while damage 3 or more kills.
    /// </summary>
    public override void Die(int damage)
    {
        float xForce = 220f;
        float yForce = 300f;

        if (isDie)
        {
            return;
        }
        health -= damage;
        if (health > 0)
        {
            isStun = true;
            isRunning = false;
            StopAllCoroutines();
            checkCallSwitchDirection = false;
            animator.Play("GetHit");
            StartCoroutine("PullBack");
        }
        else
        {
            gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            StopAllCoroutines();
            isDie = true;

            gameObject.tag = "Enemy_Die";

            GetComponent<ItemDrop>().DropItem();

            // Die animation
            if (currentSide == "right")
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

            RealDie();
        }
    }

    /// <summary>
    /// Kills outright whatever health remains, with the same drop and fling as a lethal Die.
    /// </summary>
    public override void DieBySkill()
    {
        float xForce = 220f;
        float yForce = 300f;

        if (isDie)
        {
            return;
        }
        health = 0;
        gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
        StopAllCoroutines();
        isDie = true;

        gameObject.tag = "Enemy_Die";

        GetComponent<ItemDrop>().DropItem();

        // Die animation
        if (currentSide == "right")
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

        RealDie();
    }

    /// <summary>
    /// Restarts the return-to-idle timer from the beginning while the hit animation plays.
    /// </summary>
    public void GetHit()
    {
        StopCoroutine(autoReturnIdle);
        animator.Play("GetHit");
        autoReturnIdle = AutoReturnToIdle();
        StartCoroutine(autoReturnIdle);
    }
    
    /// <summary>
    /// Slides the robot 1 unit toward its side (x − 1 on the left, x + 1 on the right) at 10 units
    /// per second. It then waits 0.2 seconds and shows Idle if still alive. The final 0.5-second
    /// wait only delays the end of the coroutine.
    /// </summary>
    public IEnumerator PullBack()
    {
        float curX = transform.position.x;
        float deltaX;
        if (currentSide == "left")
        {
            deltaX = -1.0f;
        }
        else
        {
            deltaX = 1.0f;
        }
        Vector2 targetPoint = new Vector2(curX + deltaX, transform.position.y);
        while (currentSide == "left" ? transform.position.x > targetPoint.x : transform.position.x < targetPoint.x && !isDie)
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPoint, 10f * Time.deltaTime);
            yield return null;
        }
        yield return new WaitForSeconds(0.2f);
        if (!isDie)
        {
            animator.Play("Idle");
        }
        yield return new WaitForSeconds(0.5f);
    }

    protected void ChangeDirection(string direction)
    {
        if (currentDirection == direction)
        {
            return;
        }
        currentDirection = direction;
    }

    /// <summary>
    /// A robot placed on one side faces the other: SetSide("right") makes it face and move left.
    /// </summary>
    public void SetSide(string side)
    {
        currentSide = side;
        if (side == "right")
        {
            currentDirection = "left";
        }
        else
        {
            currentDirection = "right";
        }
    }

    /// <summary>
    /// Scales the speed in place, so repeated calls compound: 2 followed by 0.5 restores the
    /// original speed.
    /// </summary>
    public virtual void MulSpeed(float ratio)
    {
        moveSpeed *= ratio;
    }

    /// <summary>
    /// Clears both flags that the stun path leaves, letting Update attack again.
    /// </summary>
    public void EndStun()
    {
        isStun = false;
        isAttacking = false;
    }

    /// <summary>
    /// Reads the rotation's y component. A value of 0 counts as right and anything else as left.
    /// </summary>
    protected string GetDirection()
    {
        if (gameObject.transform.rotation.y == 0)
        {
            return "right";
        }
        return "left";
    }

    /// <summary>
    /// Edge wrap, using the facing read from rotation rather than currentDirection. Moving right
    /// into BoxPointRight moves the robot to BoxPointLeft's x, and moving left into BoxPointLeft
    /// moves it to BoxPointRight's x, keeping its height.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (isDie)
        {
            return;
        }
        if (GetDirection() == "right")
        {
            if (other.tag == "BoxPointRight")
            {
                var targetPosition = BoxPointLeft.instance.gameObject.transform.position;
                gameObject.transform.position = new Vector2(targetPosition.x, transform.position.y);
            }
        }
        else
        {
            if (other.tag == "BoxPointLeft")
            {
                var targetPosition = BoxPointRight.instance.gameObject.transform.position;
                gameObject.transform.position = new Vector2(targetPosition.x, transform.position.y);
            }
        }
    }

    public void RemoveRobot()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Any direction other than "left" counts as +1.
    /// </summary>
    public int GetIntDirection()
    {
        if (currentDirection == "left")
        {
            return -1;
        }
        return 1;
    }
    
}

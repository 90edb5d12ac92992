/*
 * An EnemyScript variant that floats, runs and attacks, but answers a non-lethal hit by
 * teleporting. Update uses a cooldown timer for the float flip and freezes movement and player
 * detection while isTeleporting is set. Die plays the Teleport animation and retags the object
 * "Teleporting". Teleport, ChangeTagToAppear and SetNonTeleporting are the later steps: they move
 * the enemy to the player's other side, restore the Enemy tag and resume running.
 */
using UnityEngine;

public class TeleportableEnemy : EnemyScript {

    public float teleportDistance;
    public bool isTeleporting;
    public float floatCooldown;
    public float FLOAT_COOLDOWN;

    public float xForce;
    public float yForce;

    void Update()
    {
        if (isDie)
        {
            return;
        }


        // Debug Ray
        detector.DrawRay(boundOfObject.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
		
        // Move throughout the screen
        if (!isTeleporting)
        {
            Vector2 newPosition = transform.position;
            if (isRunning && !isAttacking && !isDie)
            {
                newPosition.x += moveSpeed * GetIntDirection() * Time.deltaTime;
            }

            // Add floating, if floating up -> change coordinate.y += speed * Time.deltaTime, else -> coordinate.y -= ...
            if (floatUp)
            {
                newPosition.y += floatSpeed * Time.deltaTime;
            }
            else
            {
                newPosition.y -= floatSpeed * Time.deltaTime;
            }

            // After a while, it change floatUp = !floatUp
            floatCooldown -= Time.deltaTime;
            // Counts down by frame time. For example, with FLOAT_COOLDOWN 1 the direction flips
            // about once a second, and the first flip uses floatCooldown's starting value.
            if (floatCooldown < 0)
            {
                checkCallSwitchDirection = false;
                floatCooldown = FLOAT_COOLDOWN;
                floatUp = !floatUp;
            }

            transform.position = newPosition;
        }


        // Check Enemy around
        hits = detector.DetectedCollision(boundOfObject.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        // Reset every frame. Detection is skipped while teleporting, so the enemy counts as not
        // near and isRunning turns back on.
        checkNearPlayer = false;
        if (hits.Length > 1 && !isTeleporting)
        {
            foreach (RaycastHit2D cast in hits)
            {
                if(cast.collider.tag == "Player")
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
        // Unlike the robot, there is no stun check here; only isAttacking gates repeat attacks.
        if (isNearPlayer && !isAttacking && !isDie)
        {
            Attack();
        }

    }

    /// <summary>
    /// Moves the enemy teleportDistance from the player on the opposite side, at its own height and
    /// z 0, facing the player. A right-side enemy lands at player.x − teleportDistance with no
    /// rotation. A left-side enemy lands at player.x + teleportDistance, rotated 180°. currentSide
    /// is then swapped to match.
    /// </summary>
    public void Teleport()
    {
        SoundManager.Instance.MakeTeleportSound();

        Vector3 teleportLeftPosition = new Vector3(PlayerController.Instance.transform.position.x - teleportDistance, gameObject.transform.position.y, 0);
        Vector3 teleportRightPosition = new Vector3(PlayerController.Instance.transform.position.x + teleportDistance, gameObject.transform.position.y, 0);
        if (currentSide == "right")
        {
            transform.position = teleportLeftPosition;
            ChangeDirection("right");
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            animator.Play("Appear");
            currentSide = "left";
        }
        else
        {
            transform.position = teleportRightPosition;
            animator.Play("Appear");
            ChangeDirection("left");
            transform.rotation = Quaternion.Euler(new Vector3(0, 180f, 0));
            currentSide = "right";
        }
        
    }

    public void ChangeTagToAppear()
    {
        // Restores the "Enemy" tag that Die replaced with "Teleporting".
        gameObject.tag = "Enemy";

    }

    /// <summary>
    /// Ends the teleport: Update resumes movement and detection, and attacks are allowed again.
    /// </summary>
    public void SetNonTeleporting()
    {
        isTeleporting = false;
        isAttacking = false;
        if (!isDie)
        {
            animator.Play("Running");
        }
    }

    /// <summary>
    /// While health stays above zero, a hit only starts a teleport, with no pushback or stun as in
    /// RobotEnemy.
    /// </summary>
    public override void Die()
    {
        if (isDie)
        {
            return;
        }

        health--;
        if (health > 0)
        {
            // Cancels any coroutine running on this object. SetNonTeleporting later clears
            // isAttacking.
            StopAllCoroutines();
            isTeleporting = true;
            animator.Play("Teleport");
            // Become untouchable
            gameObject.tag = "Teleporting";
            
        }
        else
        {
            StopAllCoroutines();
            // Physics takes over so the inspector-set xForce and yForce below can throw the body.
            gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            isDie = true;

            gameObject.tag = "Enemy_Die";

            GetComponent<ItemDrop>().DropItem();

            // Die animation
            if (currentSide == "right")
            {
                // The force pushes away from currentSide: on the right (xForce, yForce), on the
                // left (-xForce, yForce).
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
    /// Same flow with damage subtracted. For example, health 2 with damage 1 teleports, while
    /// damage 2 kills.
    /// </summary>
    public override void Die(int damage)
    {
        if (isDie)
        {
            return;
        }

        health -= damage;
        if (health > 0)
        {
            StopAllCoroutines();
            isTeleporting = true;
            animator.Play("Teleport");
            // Become untouchable
            gameObject.tag = "Teleporting";
            
        }
        else
        {
            StopAllCoroutines();
            gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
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

}

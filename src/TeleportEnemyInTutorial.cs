/*
 * Runs a tutorial enemy that teleports when it survives a hit, instead of dying at once. Update
 * replaces the base version. It moves and floats only while not teleporting, flips the float
 * direction on its own cooldown timer and runs the same tutorial contact and death checks. Die
 * places the enemy in a teleport state with the "Teleporting" tag. Teleport then moves it to the
 * other side of the player, ChangeTagToAppear restores the "Enemy" tag, and SetNonTeleporting
 * resumes movement.
 */
using UnityEngine;

public class TeleportEnemyInTutorial : EnemyInTutorial
{
    public float teleportDistance;
    public bool isTeleporting;
    public float floatCooldown;
    /// <summary>
    /// The value floatCooldown is reset to each time it runs out.
    /// </summary>
    public float FLOAT_COOLDOWN;

    void Update()
    {
        detector.DrawRay(boundOfObject.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        // While teleporting the enemy holds its position, but the ray checks below still run.
        if (!isTeleporting)
        {
            Vector2 position = transform.position;

		    if (isRunning && !isAttacking && !isDie) {
			    position.x += moveSpeed * GetIntDirection() * Time.deltaTime;
		    }

		    if (floatUp) {
			    position.y += floatSpeed * Time.deltaTime;
		    }
		
		    else{
			    position.y -= floatSpeed * Time.deltaTime;
		    }

            // Flips the float direction every FLOAT_COOLDOWN seconds; for example, with 1 the
            // enemy moves up for about one second, then down for one. checkCallSwitchDirection is
            // also cleared for the inherited float logic.
            floatCooldown -= Time.deltaTime;
            if (floatCooldown < 0)
            {
                checkCallSwitchDirection = false;
                floatCooldown = FLOAT_COOLDOWN;
                floatUp = !floatUp;
            }

		    transform.position = position;
        }

        hits = detector.DetectedCollision(boundOfObject.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        checkNearPlayer = false;

        if (hits.Length > 1)
        {
            foreach (RaycastHit2D target_i in hits)
            {
                // Same one-time tutorial reaction as the base class: the first player contact
                // stops the enemy and shows the hand, or enables the skill button for the last
                // enemy.
                if (target_i.collider.tag == "Player" && !hasStop)
                {
                    TutorialControler.instance.ChangeTutorialText();
                    hasStop = true;
                    isRunning = false;
                    if (!isLastEnemy)
                    {
                        TutorialControler.instance.canClick = true;
                        TutorialControler.instance.ShowHand();
                    }
                    else
                    {
                        TutorialControler.instance.EnableSKillBtn();
                    }
                    break;
                }
            }
        }

        // Advances the tutorial or shows the finish panel once, after death.
        if (isDie && !hasCallNextState)
        {
            if (!isLastEnemy)
            {
                TutorialControler.instance.NextStep();
            }
            else
            {
                TutorialControler.instance.ShowFinishPanel();
            }
            hasCallNextState = true;
        }
    }

    public void Teleport()
    {
        TutorialControler.instance.ChangeSide();
        TutorialControler.instance.ShowHand();
        SoundManager.Instance.MakeTeleportSound();
        // Both targets are measured from the player's x at teleport time and keep the enemy's own
        // y.
        Vector3 teleportPositionRight = new Vector3(PlayerController.Instance.transform.position.x - teleportDistance, gameObject.transform.position.y, 0);
        Vector3 teleportPositionLeft = new Vector3(PlayerController.Instance.transform.position.x + teleportDistance, gameObject.transform.position.y, 0);

        // Sides alternate. Example: player at x = 0 with teleportDistance 3 and currentSide
        // "right": the enemy goes to x = -3, faces right and currentSide becomes "left"; the next
        // teleport puts it at x = 3 facing left.
        if (currentSide == "right")
        {
            transform.position = teleportPositionRight;
            ChangeDirection("right");
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            animator.Play("Appear");
            currentSide = "left";
        }
        else 
        {
            transform.position = teleportPositionLeft;
            animator.Play("Appear");
            ChangeDirection("left");
            transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            currentSide = "right";
        }
    }

    public void ChangeTagToAppear()
    {
        // Makes the enemy a target again: ray checks elsewhere look for the "Enemy" tag, and it
        // was tagged "Teleporting" while it vanished.
        gameObject.tag = "Enemy";
    }

    public void SetNonTeleporting()
    {
        // Also clears isAttacking, so Update's horizontal movement can resume.
        isTeleporting = false;
        isAttacking = false;
    }

    public override void Die()
    {
        float forceX = 220f;
        float force = 300f;
        if (isDie)
        {
            return;
        }
        health--;
        // A surviving hit stops running coroutines, starts the Teleport animation and changes the
        // tag so the enemy cannot be targeted until it reappears.
        if (health > 0)
        {
            StopAllCoroutines();
            isTeleporting = true;
            animator.Play("Teleport");
            gameObject.tag = "Teleporting";
        }
        else
        {
            // The inherited Die runs first, then this class marks the death, drops an item and
            // pushes the enemy away from its side: on side "right" it faces left and is pushed by
            // (+220, 300).
            base.Die();
            StopAllCoroutines();
            isDie = true;
            gameObject.tag = "Enemy_Die";
            GetComponent<ItemDrop>().DropItem();
            if (currentSide == "right")
            {
                ChangeDirection("left");
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(forceX, force));
            }

            else
            {
                ChangeDirection("right");
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(-forceX, force));
            }
        }
    }

    public override void Die(int damage)
    {
        float forceX = 220f;
        float force = 300f;
        if (isDie)
        {
            return;
        }
        // Same as Die() but subtracts damage; for example, health 3 with Die(2) leaves 1 and
        // teleports, and another Die(2) reaches -1 and kills it.
        health -= damage;
        if (health > 0)
        {
            StopAllCoroutines();
            isTeleporting = true;
            animator.Play("Teleport");
            gameObject.tag = "Teleporting";
        }
        else
        {
            base.Die();
            StopAllCoroutines();
            isDie = true;
            gameObject.tag = "Enemy_Die";
            GetComponent<ItemDrop>().DropItem();
            if (currentSide == "right")
            {
                ChangeDirection("left");
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(forceX, force));
            }

            else
            {
                ChangeDirection("right");
                animator.Play("Dying");
                rig2D.AddForce(new Vector2(-forceX, force));
            }
        }
    }
}

/*
 * Enemy that does nothing but draw its detection ray until Appear is called, then moves along its
 * facing direction while drifting vertically, and attacks when its forward ray finds the Player.
 * Appear either plays a skill-attack animation first, with FinishSkillAttack later enabling
 * movement, or starts running at once.
 */
using UnityEngine;

public class AppearableEnemy : EnemyScript
{
    public bool isAppear;
    public float percent_skill_attack;

    // Use this for initialization
    protected void Awake()
    {
        base.Awake();
        // About one in five instances (Random.value above 0.8) get 20% extra speed.
        if (Random.value > 0.8f)
        {
            moveSpeed *= 1.2f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        detector.DrawRay(boundOfObject.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        if (isAppear)
        {
            Vector2 v = transform.position;
            if (isRunning && !isAttacking && !isDie)
            {
                v.x += moveSpeed * GetIntDirection() * Time.deltaTime;
            }
            // The checkCallSwitchDirection flag stops SwitchFloatDirection from being started
            // again on every frame while the flag stays set.
            if (floatUp)
            {
                if (!checkCallSwitchDirection)
                {
                    StartCoroutine(SwitchFloatDirection());
                    checkCallSwitchDirection = true;
                }
                v.y += floatSpeed * Time.deltaTime;
            }
            else
            {
                if (!checkCallSwitchDirection)
                {
                    StartCoroutine(SwitchFloatDirection());
                    checkCallSwitchDirection = true;
                }
                v.y -= floatSpeed * Time.deltaTime;
            }
            transform.position = v;
        }

        hits = detector.DetectedCollision(boundOfObject.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
        // checkNearPlayer is reset each frame so running resumes as soon as the Player leaves the
        // ray; a lone hit is ignored, and the Player is searched for only when there are two or
        // more.
        checkNearPlayer = false;
        if (hits.Length > 1 && isAppear)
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
            Attack();
        }
    }

    public void Appear()
    {
        if (isDie)
            return;
        // percent_skill_attack is a 0 to 1 chance; e.g. 0.3 plays SkillAttack about 30% of the
        // time, and movement then waits for FinishSkillAttack.
        if (Random.value < percent_skill_attack)
        {
            animator.Play("SkillAttack");
        }
        else
        {
            isAppear = true;
            animator.Play("Running");
        }
    }

    public void FinishSkillAttack()
    {
        // isAppear is set even when dead; Update's movement still checks isDie.
        if (!isDie)
            animator.Play("Running");
        isAppear = true;
    }

    public void MakeTeleportSound()
    {
        SoundManager.Instance.MakeTeleport2Sound();
    }
}

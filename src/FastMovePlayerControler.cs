/*
 * A PlayerController variant with a temporary powered state. Transform swaps in a faster speed, a
 * longer step and a longer attack range, shows the counter object and tints the sprite red.
 * FinishTransform puts back fixed values and a yellow tint. While the state is on, the overridden
 * moves play a teleport sound and the FastMove animation, then start the Move coroutine toward a
 * point distanceMove away.
 */
using UnityEngine;

public class FastMovePlayerControler : PlayerController {


    public bool isInFastMoveState;
    public GameObject counter;
    public Color32 redColor;
    public Color32 yellowColor;

    public static FastMovePlayerControler instance;
    public float FastMoveSpeed = 10f;
    public float expandDistanceMove = 3f;
    public float expandAttackLength = 1.2f;

    public void Transform()
    {
        isInFastMoveState = true;
        moveSpeed = FastMoveSpeed;
        distanceMove = expandDistanceMove;
        attackLength = expandAttackLength;
        counter.SetActive(true);
        GetComponent<SpriteRenderer>().color = redColor;
    }
    
    public void FinishTransform()
    {
        isInFastMoveState = false;
        // Restores fixed constants (speed 8, step 1, attack length 0.8), not values saved when
        // Transform ran.
        moveSpeed = 8f;
        distanceMove = 1f;
        attackLength = 0.8f;
        // Here the SpriteRenderer is checked for null before the tint is set, which Transform does
        // not do.
        if (GetComponent<SpriteRenderer>() != null)
        {
            GetComponent<SpriteRenderer>().color = yellowColor;
        }
        
    }

    public override void MoveRight()
    {
        // isUsingSkill rejects new moves until it is cleared, for example by
        // DumbAutoReturnAfterSkillCenter.
        if (isUsingSkill)
        {
            return;
        }
        if (!isAttacking && !isDie)
        {
            isUsingSkill = true;
            StopAllCoroutines();
            if (!isInFastMoveState)
            {
                animator.Play("Move");
            }
            else
            {
                SoundManager.Instance.MakeTeleportSound();
                animator.Play("FastMove");
            }
            isAttacking = true;
            ChangeDirection("right");
            // The target is distanceMove to the right: 1 unit after FinishTransform, or
            // expandDistanceMove (3 by default) while transformed.
            Vector2 target = new Vector2(transform.position.x + distanceMove, transform.position.y);
            StartCoroutine("Move", target);
        }


    }

    public override void MoveLeft()
    {
        if (isUsingSkill)
        {
            return;
        }
        if (!isAttacking & !isDie)
        {
            isUsingSkill = true;
            StopAllCoroutines();
            if (!isInFastMoveState)
            {
                animator.Play("Move");
            }
            else
            {
                SoundManager.Instance.MakeTeleportSound();
                animator.Play("FastMove");
            }
            isAttacking = true;
            ChangeDirection("left");
            Vector2 target = new Vector2(transform.position.x - distanceMove, transform.position.y);
            StartCoroutine("Move", target);
        }

    }

    /// <summary>
    /// Ends a skill at once. It clears isUsingSkill so moves work again, calls
    /// StopAutoReturnThread, makes the player hittable and shows Idle.
    /// </summary>
    public void DumbAutoReturnAfterSkillCenter()
    {
        isUsingSkill = false;

        StopAutoReturnThread();
        canGetHit = true;
        animator.Play("Idle");
        
    }
}

/*
 * A PlayerController variant whose throw action becomes a dash in the facing direction. Throw
 * picks the side, and the FastMove methods guard on isUsingSkill before starting the FastMove2
 * coroutine. That coroutine moves the player toward a target and attacks the first enemy its
 * forward ray meets. It then cuts the dash short. isUsingSkill stays set until the coroutine ends,
 * which blocks further dashes.
 */
using UnityEngine;
using System.Collections;

public class FastMovePlayer : PlayerController {

    public float distanceFastMove;
    public float fastMoveSpeed;

	public override void Throw()
    {
        StopAllCoroutines();
        // isAttacking is cleared here so that FastMoveLeft's isAttacking check does not reject the
        // dash.
        isAttacking = false;
        if (currentDirection == "right")
        {
            FastMoveRight();
        }
        else
        {
            FastMoveLeft();
        }
        
    }

    public virtual void FastMoveRight()
    {
        if (isUsingSkill)
        {
            return;
        }
        if (!isDie)
        {
            isUsingSkill = true;
            StopAllCoroutines();
            isAttacking = true;
            ChangeDirection("right");
            // The target is distanceFastMove units ahead, at the same height.
            Vector2 target = new Vector2(transform.position.x + distanceFastMove, transform.position.y);
            // While reach to a certain point stop moving
            // At this point, if a obj near by, trigger attack
            animator.Play("FastMove");
            StartCoroutine("FastMove2", target);
        }


    }

    public virtual void FastMoveLeft()
    {
        if (isUsingSkill)
        {
            return;
        }
        if (!isAttacking & !isDie)
        {
            isUsingSkill = true;
            StopAllCoroutines();
            animator.Play("FastMove");
            isAttacking = true;
            ChangeDirection("left");
            Vector2 target = new Vector2(transform.position.x - distanceFastMove, transform.position.y);
            StartCoroutine("FastMove2", target);
        }
    }

    public IEnumerator FastMove2(Vector2 target)
    {
        bool stopMove = false;
        bool hasAttacked = false;
        // Runs once per frame until the player sits exactly on the target. MoveTowards never
        // overshoots, so the loop ends on arrival.
        while (Vector2.Distance(gameObject.transform.position, target) > 0 && !stopMove)
        {
            // When in middle -> trigger attack and detect -> skip the distance behind that point
            transform.position = Vector3.MoveTowards(transform.position, target, fastMoveSpeed * Time.deltaTime);
            hits = detector.DetectedCollision(boxCollider.bounds.center, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
            // Only the first enemy found during a dash triggers an attack, because hasAttacked
            // blocks any later checks.
            if (hits.Length > 1 && !hasAttacked)
            {
                foreach (RaycastHit2D cast in hits)
                {
                    if (cast.collider.tag == "Enemy")
                    {
                        Attack();
                        hasAttacked = true;
                        float heso = currentDirection == "right" ? 1 : -1;
                        // After the hit, the target is reset to deltaXMoveAfterAtk beyond the
                        // current x in the facing direction. For example, at x 2 facing left with
                        // 1.5, the dash ends at x 0.5.
                        target = new Vector2(transform.position.x + deltaXMoveAfterAtk * heso, target.y);
                        break;
                    }
                }
            }
            yield return null;
        }
        // A dash that meets no enemy still ends with one Attack call at its end point.
        if (!hasAttacked)
        {
            Attack();
        }
        // Clearing isUsingSkill here lets both dash methods run again.
        isUsingSkill = false;
        canGetHit = true;
    }

}

/*
 * Variant whose non-lethal hits push it backward instead of stunning it. While isPullback is set,
 * it neither walks nor scans for the Player. The PullBack coroutine slides it back, waits, then
 * clears isPullback and isAttacking so chasing resumes. Death uses the xForce and yForce fields in
 * place of the fixed forces in EnemyScript.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PullbackableEnemy : EnemyScript
{
    public bool isPullback;
    public float xForce;
    public float yForce;
    public bool hasRandomPullBackRange;

    // Update is called once per frame
    void Update()
    {
        if (this.isDie)
        {
            return;
        }

        var position = (Vector2)transform.position;

        this.detector.DrawRay(this.boundOfObject.bounds.center, this.currentDirection == "right" ? Vector2.right : Vector2.left, this.attackLength);
        if (this.isRunning)
        {
            // Walking pauses while attacking or being pushed back.
            if (!this.isAttacking && !this.isPullback)
            {
                position.x += moveSpeed * GetIntDirection() * Time.deltaTime;
            }
        }

        
        // Same countdown bobbing as EnemyScript, but it is never paused for a skill.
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

        this.hits = this.detector.DetectedCollision(this.boundOfObject.bounds.center, this.currentDirection == "right" ? Vector2.right : Vector2.left, this.attackLength);
        this.checkNearPlayer = false;

        if (this.hits.Length > 1)
        {
            // Detection is skipped during pullback, so the enemy cannot start an attack mid-slide.
            if (!this.isPullback)
            {
                foreach (var hitEle in this.hits)
                {
                    if (hitEle.collider.tag == "Player")
                    {
                        this.isRunning = false;
                        this.isNearPlayer = true;
                        this.checkNearPlayer = true;
                        break;
                    }
                }
            }
            
        }
        if (!this.checkNearPlayer)
        {
            this.isNearPlayer = false;
            this.isRunning = true;
        }

        if (this.isNearPlayer)
        {


            if (!isAttacking && !this.isDie)
            {
                this.Attack();

            }
        }
    }

    /// <summary>
    /// Pushes the enemy opposite to currentDirection: facing right at x 5 with deltaXPullback 2.4,
    /// it slides to x 2.6. With hasRandomPullBackRange, each hit picks a new distance in 2–2.8.
    /// </summary>
    public IEnumerator PullBack()
    {
        var curX = this.transform.position.x;
        if(this.hasRandomPullBackRange)
        {
            this.deltaXPullback = Random.Range(2f, 2.8f);
        }

        float deltaX;

        if (this.currentDirection == "right")
        {
            deltaX = -1 * this.deltaXPullback;
        }
        else
        {
            deltaX = this.deltaXPullback;
        }


        var targetPoint = new Vector2(curX + deltaX, this.transform.position.y);
        
        while (this.currentDirection == "right"?this.transform.position.x > targetPoint.x: this.transform.position.x < targetPoint.x && !this.isDie)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, targetPoint, this.speedPullBack * Time.deltaTime);
            yield return null;
        }


        yield return new WaitForSeconds(0.2f);
        if(!this.isDie)
        {
            this.animator.Play("Idle");
        }

        // After another second it clears isPullback and isAttacking. isAttacking is cleared here
        // because StopAllCoroutines in Die may have cancelled the coroutine that would otherwise
        // reset it.
        yield return new WaitForSeconds(1f);
        if (!this.isDie)
        {
            this.isPullback = false;
            this.isAttacking = false;
            if (!this.isNearPlayer)
            {
                this.animator.Play("Running");
            }
            
          
        }


    }

    /// <summary>
    /// Non-lethal hits cancel pending coroutines, play GetHit and start a pullback. Health 2 takes
    /// one hit and slides back; the second hit kills.
    /// </summary>
    public override void Die()
    {
        
        if (this.isDie)
        {
            return;
        }

        this.health--;
        if (this.health > 0)
        {
            //get damaged
            this.StopAllCoroutines();
            this.isPullback = true;
            this.animator.Play("GetHit");
            this.StartCoroutine("PullBack");
            return;
        }

        this.GetComponent<Rigidbody2D>().isKinematic = false;
        this.StopAllCoroutines();
        this.isDie = true;
        this.gameObject.tag = "Enemy_Die";
        this.GetComponent<ItemDrop>().DropItem();



        // Knock-back away from currentSide: from the right with xForce 200, the body is pushed
        // +200 in x along with yForce.
        if (this.currentSide == "right")
        {

            this.ChangeDirection("left");
            this.animator.Play("Dying");
            rig2D.AddForce(new Vector2(this.xForce, this.yForce));

        }
        else
        {
            this.ChangeDirection("right");
            this.animator.Play("Dying");
            rig2D.AddForce(new Vector2(-1 * this.xForce, this.yForce));
        }
        RealDie();
    }

    /// <summary>
    /// Same as Die but subtracts damage, so damage at least equal to the remaining health kills on
    /// the first hit.
    /// </summary>
    public override void Die(int damage)
    {

        if (this.isDie)
        {
            return;
        }

        this.health -= damage;
        if (this.health > 0)
        {
            //get damaged
            this.StopAllCoroutines();
            this.isPullback = true;
            this.animator.Play("GetHit");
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
            rig2D.AddForce(new Vector2(this.xForce, this.yForce));

        }
        else
        {
            this.ChangeDirection("right");
            this.animator.Play("Dying");
            rig2D.AddForce(new Vector2(-1 * this.xForce, this.yForce));
        }
        RealDie();
    }
}

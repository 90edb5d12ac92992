/*
 * Floating enemy that halts briefly the first time its ray reaches the Player, then walks on with
 * a shortened ray and attacks when close. Bobbing is driven by the SwitchFloatDirection coroutine
 * rather than the countdown used in EnemyScript.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LongAttacker : EnemyScript
{

    public bool hasStop;
    protected float distanceWhenStop;
    public float originalSpeed;
    public float originalAttackLength = 0.4f;
    protected float timeStop = 0.3f;
    public bool hasTouchPlayer;

    private void Start()
    {
        this.distanceWhenStop = Random.Range(2.5f, 3.5f);
        this.attackLength = this.distanceWhenStop;
        // The detection length the enemy starts with is a random 2.5–3 units.
        this.attackLength = Random.Range(2.5f, 3f);
        this.originalSpeed = this.moveSpeed;

        this.boundOfObject = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // use ray cast
        this.detector.DrawRay(this.boundOfObject.bounds.center, this.currentDirection == "right" ? Vector2.right : Vector2.left, this.attackLength);
        var position = (Vector2)transform.position;
        // Walks as in EnemyScript; bobbing keeps running even while the enemy attacks.
        if (isRunning)
        {
            if (!this.isAttacking && !this.isDie)
            {
                position.x += (moveSpeed * this.GetIntDirection() * Time.deltaTime);
            }
        }

         if(this.floatUp)
         {

            // Only one flip coroutine is scheduled at a time, and it clears
            // checkCallSwitchDirection when it finishes.
            if (!this.checkCallSwitchDirection)
            {
                StartCoroutine(this.SwitchFloatDirection());
                this.checkCallSwitchDirection = true;
            }
            position.y += this.floatSpeed * Time.deltaTime;
         }
         else
         {
            if (!this.checkCallSwitchDirection)
            {
                StartCoroutine(this.SwitchFloatDirection());
                this.checkCallSwitchDirection = true;
            }

            position.y -= this.floatSpeed * Time.deltaTime;
         }
        transform.position = position;

        this.hits = this.detector.DetectedCollision(this.boundOfObject.bounds.center, this.currentDirection == "right" ? Vector2.right : Vector2.left, this.attackLength);
        this.checkNearPlayer = false;

        if (this.hits.Length > 1 && !this.isDie)
        {
            foreach (var hitEle in this.hits)
            {
                if (hitEle.collider.tag == "Player")
                {
                    // First sighting: stop for timeStop (0.3 s) with the "Stop" animation and cut
                    // the ray to originalAttackLength (0.4), so the enemy resumes walking and
                    // attacks only when near contact.
                    if(!this.hasStop)
                    {

                        this.hasStop = true;
                        this.isRunning = false;
                        this.animator.Play("Stop");
                        this.attackLength = this.originalAttackLength;
                        this.moveSpeed = 0;
                        this.attackLength = this.originalAttackLength;
                        StartCoroutine("StartMoveAgain");
                        break;
                    }

                    // Later sightings within the short ray count as near and lead to Attack.
                    this.isRunning = false;
                    this.isNearPlayer = true;
                    this.checkNearPlayer = true;
                    break;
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
    /// Restores speed after the pause. isRunning is left to Update, which sets it each frame from
    /// detection.
    /// </summary>
    public IEnumerator StartMoveAgain()
    {
        yield return new WaitForSeconds(this.timeStop);
        this.moveSpeed = this.originalSpeed;
        this.animator.Play("Running");
    }
}

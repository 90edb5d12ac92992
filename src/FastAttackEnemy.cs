/*
 * Enemy that charges. It runs forward and stops on first seeing the Player within 3.4–3.8 units,
 * playing a preparation animation. When FastAttack is called it dashes at fastAttackSpeed and
 * kills the Player on the first touch. Reaching a boundary marker wraps it to the opposite side
 * and re-arms that touch.
 */
using UnityEngine;

public class FastAttackEnemy : EnemyScript
{
    public bool hasStop;
    protected float distanceWhenStop;
    public float originalSpeed;
    public float fastAttackSpeed;
    public float originalAttackLength = 0.4f;
    public bool hasTouchPlayer;
    public Transform rayOrigion;

    void Start()
    {
        // Detection starts long so the enemy halts at a distance before charging.
        this.distanceWhenStop = Random.Range(3.4f, 3.8f);
        this.attackLength = this.distanceWhenStop;
        
        this.originalSpeed = this.moveSpeed;

        this.boundOfObject = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        this.detector.DrawRay(this.rayOrigion.position, this.currentDirection == "right" ? Vector2.right : Vector2.left, this.attackLength);

        if (this.isRunning)
        {
            if (!this.isAttacking && !this.isDie)
            {
                // Translate moves along the object's local x axis, so direction here comes from
                // the rotation rather than GetIntDirection.
                this.transform.Translate(new Vector2(this.moveSpeed * Time.deltaTime, 0));
              
            }
        }




        // use ray cast
        this.hits = this.detector.DetectedCollision(this.rayOrigion.position, this.currentDirection == "right" ? Vector2.right : Vector2.left, this.attackLength);
        this.checkNearPlayer = false;

        if (this.hits.Length > 1 && !this.isDie)
        {
            
            foreach (var hitEle in this.hits)
            {
               
                
                if (hitEle.collider.tag == "Player")
                {

                    // First sighting: halt, zero the speed and shrink the ray to
                    // originalAttackLength (0.4 by default), so the next Player hit means contact.
                    if (!this.hasStop)
                    {
                        this.hasStop = true;
                        this.isRunning = false;
                        this.animator.Play("PrepareFastAttack");
                        this.attackLength = this.originalAttackLength;
                        this.moveSpeed = 0;
                        break;
                    }

                    // During the dash, the first contact kills through SendMessage("Die",
                    // currentSide). hasTouchPlayer blocks repeat kills until the enemy wraps.
                    if (!this.hasTouchPlayer)
                    {
                        this.hasTouchPlayer = true;
                        hitEle.collider.gameObject.SendMessage("Die", this.currentSide);
                        break;
                    }

                }
            }
        }
        // checkNearPlayer is not set in this method, so isRunning is set back to true every frame;
        // while stopped, the enemy stays put because moveSpeed is 0.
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
    /// Wraps to the opposite marker and clears hasTouchPlayer so the next pass can hit again.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (this.isDie)
        {
            return;
        }
        if (GetDirection() == "left")
        {
            if (other.tag == "BoxPointLeft")
            {
                this.gameObject.transform.position = new Vector2(BoxPointRight.instance.gameObject.transform.position.x, this.transform.position.y);
                hasTouchPlayer = false;
            }
        }
        else
        {
            if (other.tag == "BoxPointRight")
            {
                this.gameObject.transform.position = new Vector2(BoxPointLeft.instance.gameObject.transform.position.x, this.transform.position.y);
                hasTouchPlayer = false;
            }
        }
    }

    /// <summary>
    /// Starts the dash at fastAttackSpeed; it has no effect once the enemy is dead.
    /// </summary>
    public void FastAttack()
    {
        if(!this.isDie)
        {
            this.isRunning = true;
            this.animator.Play("FastAttack");
            this.moveSpeed = this.fastAttackSpeed;

        }
    }

    /// <summary>
    /// Scales both speeds and records the scaled walk speed as originalSpeed; ratio 2 with
    /// moveSpeed 1.5 gives 3.
    /// </summary>
    public override void MulSpeed(float ratio)
    {
        this.moveSpeed *= ratio;
        this.originalSpeed = this.moveSpeed;
        this.fastAttackSpeed *= ratio;
    }



}

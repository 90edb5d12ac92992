/*
 * Drives an enemy that walks forward until its ray finds the player or a skill, then explodes.
 * Update draws and casts the ray each frame. When a hit is found, it sets hasExplore, which stops
 * movement and blocks every later trigger. All three Die overloads share that same guard: they
 * only mark the enemy as dead and play the explosion, without killing the player. SetSide faces
 * the enemy toward the player, and Remove destroys it.
 */
using UnityEngine;

public class AutExplosionSkill : AbstractEnemyScript
{
    public Transform rayOrigion;
    public float moveSpeedX;
    public float moveSpeedY;
    public bool hasExplore;
    public float attackLength;
    public int health = 1;
    public string currentDirection = "right";
    public string currentSide = "right";
    // Update is called once per frame
    void Update()
    {
        // An enemy from the right side looks left and one from the left looks right, toward the
        // player.
        detector.DrawRay(rayOrigion.position, currentSide == "right" ? Vector2.left : Vector2.right, attackLength);
        if (!hasExplore)
        {
            // Translate works in local space, so the 180° turn set in ChangeDirection reverses the
            // x movement without changing moveSpeedX's sign.
            transform.Translate(new Vector2(moveSpeedX * Time.deltaTime, moveSpeedY * Time.deltaTime));
        }

        hits = detector.DetectedCollision(rayOrigion.position, currentSide == "right" ? Vector2.left : Vector2.right, attackLength);
        // The ray must return more than one collider before anything is checked.
        if (hits.Length > 1 && !hasExplore)
        {
            foreach (RaycastHit2D hit in hits)
            {
                if (hit.collider.tag == "Player" || hit.collider.tag == "Skill")
                {
                    hasExplore = true;
                    animator.Play("Explosion");
                    SoundManager.Instance.MakeExplosionSound();
                    if (hit.collider.tag == "Player")
                    {
                        // The player's Die receives the enemy's side, so the death can be played
                        // from the correct direction.
                        hit.collider.gameObject.GetComponent<AbstractPlayerController>().Die(currentSide);
                    }
                    break;
                }
            }
        }
    }

    public int GetIntDirection()
    {
        return currentDirection == "right" ? 1 : -1;
    }

    public override void Die()
    {
        // Once exploded, later calls do nothing, so a second hit cannot restart the explosion
        // animation.
        if (hasExplore)
        {
            return;
        }
        hasExplore = true;
        gameObject.tag = "Enemy_Die";
        animator.Play("Explosion");
    }

    public override void DieBySkill()
    {
        if (hasExplore)
        {
            return;
        }
        hasExplore = true;
        gameObject.tag = "Enemy_Die";

        animator.Play("Explosion");
    }

    public override void Die(int damage)
    {
        if (hasExplore)
        {
            return;
        }
        hasExplore = true;
        gameObject.tag = "Enemy_Die";
        animator.Play("Explosion");
    }

    protected void ChangeDirection(string direction)
    {
        if (currentDirection == direction)
        {
            return;
        }
        // Right keeps the default rotation, and left turns 180° about y, which mirrors both the
        // sprite and its local movement.
        if (direction == "right")
        {
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        }
        if (direction == "left")
        {
            transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
        }
        currentDirection = direction;
    }

    public void SetSide(string side)
    {
        currentSide = side;
        // The enemy faces away from its spawn side, so an enemy spawned on the right turns left.
        if (side == "right")
        {
            ChangeDirection("left");
        }
        else
        {
            ChangeDirection("right");
        }
    }

    public void ChangeTag()
    {
        gameObject.tag = "Enemy_Die";
    }

    public override void Remove()
    {
        Destroy(gameObject);
    }
}

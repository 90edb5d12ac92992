/*
 * Runs a fast-move skill. While isSkillMoving is set, the object slides along its local x axis and
 * casts a ray from its box collider's centre the way the player faces. Every enemy in that ray
 * takes Die(2) with a random hit sound and effect, on each frame it remains in range. A collision
 * during the move kills an enemy through Die().
 */
using UnityEngine;

public class SkillFastMove : Skill2
{
    public bool isSkillMoving;
    public float skillMoveSpeed;

    protected RaycastHit2D[] hits;

    private DetectorCollision detector;

    public float skillAttackLength;

    private void Awake()
    {
        // The base Awake must still run so Skill2.instance and the animator are set, and then the
        // detector is fetched.
        base.Awake();
        detector = GetComponent<DetectorCollision>();
    }

    private void Update()
    {
        if (isSkillMoving)
        {
            transform.Translate(new Vector2(skillMoveSpeed * Time.deltaTime, 0));
            // Requires a BoxCollider2D on this object; its bounds centre is the ray origin both
            // for detection and for the drawn debug ray.
            hits = detector.DetectedCollision(GetComponent<BoxCollider2D>().bounds.center, PlayerController.Instance.currentDirection == "right" ? Vector2.right : Vector2.left, skillAttackLength);
            detector.DrawRay(GetComponent<BoxCollider2D>().bounds.center, PlayerController.Instance.currentDirection == "right" ? Vector2.right : Vector2.left, skillAttackLength);
            if (hits.Length > 1) {
					foreach(RaycastHit2D target_i in hits)
					{
						if(target_i.collider.tag == "Enemy")
						{
							SoundManager.Instance.MakeRandomHitSound();
							SpecialEffectsHelper.Instance.GenRandomSkillEffect(target_i.collider.gameObject);
							// Deals 2 damage per call, so an enemy with more health takes repeated
							// hits over consecutive frames.
							target_i.collider.gameObject.GetComponent<AbstractEnemyScript>().Die(2);
						}
					}
				}
        }
    }

    public void StartMove()
    {
        isSkillMoving = true;
    }

    public void FinishMove()
    {
        isSkillMoving = false;
    }

    void OnCollisionEnter2D( Collision2D other )
	{
		// Collisions only count between StartMove and FinishMove.
		if(!isSkillMoving) return;
		if (other.gameObject.tag == "Enemy")
        {
			other.gameObject.GetComponent<AbstractEnemyScript>().Die();
		}
    }
}

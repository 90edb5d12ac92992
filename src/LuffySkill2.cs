/*
 * Deals damage along a ray while a long-attack window is open. StartLongAttack2 and
 * FinishLongAttack2 set and clear the flag. On each frame in between, Update draws and casts a ray
 * of skillAttackLength from this object toward the player's facing side.
 */
using UnityEngine;

public class LuffySkill2 : Skill2
{
    public string name;
    public Transform skillTransform;
    public bool isLongAttack=false;
    protected RaycastHit2D[] hits;
    public float skillAttackLength=2.5f;
    void Update()
    {
        if (isLongAttack)
        {
            // DrawRay and DetectedCollision get the same origin, direction and length, so the
            // drawn ray matches the one tested.
            DetectorCollision.Instance.DrawRay(transform.position, PlayerController.Instance.currentDirection == "right" ? Vector2.right : Vector2.left, skillAttackLength);
            hits = DetectorCollision.Instance.DetectedCollision(transform.position, PlayerController.Instance.currentDirection == "right" ? Vector2.right : Vector2.left, skillAttackLength);
            // Enemies are handled only when at least two hits come back. Each enemy-tagged hit
            // gets a hit sound, a random effect and the skill death.
            if (hits.Length > 1)
            {
                foreach (RaycastHit2D hit in hits)
                {
                    if (hit.collider.tag == "Enemy")
                    {
                        SoundManager.Instance.MakeRandomHitSound();
			            SpecialEffectsHelper.Instance.GenRandomEffect(hit.collider.gameObject);
                        hit.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
                    }
                }
            }
        }
    }
    public void StartLongAttack2(){
        isLongAttack=true;
    }
    public void FinishLongAttack2(){
        isLongAttack=false;
    }

}

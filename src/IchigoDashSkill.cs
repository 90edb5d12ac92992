/*
 * Drives a dash skill that moves the skill object sideways while isSkillMoving is set, between
 * StartMove and FinishMove. Each frame of the dash it casts a ray the way the player faces and
 * kills every object tagged "Enemy" that the ray hits, with a sword sound and effect. A physical
 * collision during the dash also kills an enemy. EffectBeforeSkill freezes game time and shows the
 * pre-skill effect.
 */
using UnityEngine;

public class IchigoDashSkill : Skill2
{
    public bool isSkillMoving;
    public float skillMoveSpeed;

    protected RaycastHit2D[] hits;

    private DetectorCollision detector;

    public float skillAttackLength;

    public Transform dustTransform;

    public GameObject effect;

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
            // Moves along the object's local x axis, so its facing decides the world direction.
            transform.Translate(new Vector2(skillMoveSpeed * Time.deltaTime, 0));
            hits = detector.DetectedCollision(transform.position, PlayerController.Instance.currentDirection == "right" ? Vector2.right : Vector2.left, skillAttackLength);
            // Runs on every frame of the dash, so an enemy still in the ray on later frames gets
            // DieBySkill called again.
            if (hits.Length > 1) {
					foreach(RaycastHit2D target_i in hits)
					{
						if(target_i.collider.tag == "Enemy")
						{
                            SoundManager.Instance.MakeSwordSound();
                            SpecialEffectsHelper.Instance.GenSwordSkillEffect(target_i.collider.gameObject);
					        target_i.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
					   }}
				    }
        }
    }

    public void EffectBeforeSkill()
    {
        // A time scale of 0 makes Time.deltaTime zero, so the Update movement above stands still
        // until something resets the scale.
        Time.timeScale = 0;
        effect.SetActive(true);
        SoundManager.Instance.MakeSkillSound();
    }

    public void GenDustEffect()
    {
        SpecialEffectsHelper.Instance.DustEffect(dustTransform.position, dustTransform.rotation);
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
		// Collisions only count during the dash window, so touching an enemy at other times does
		// nothing.
		if(!isSkillMoving) return;
		if (other.gameObject.tag == "Enemy")
        {
			other.gameObject.GetComponent<AbstractEnemyScript>().Die();
		}
    }
}

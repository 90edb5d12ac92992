/*
 * Runs a moving sword skill that freezes time on use. Between StartMove and FinishMove it slides
 * the object forward and kills enemies found by a cast toward the player's facing, with a random
 * hit sound and the sword effect. Direct collisions while moving call Die instead of DieBySkill.
 */
using UnityEngine;

public class ZoroSkill2 : AbstractSkill2 {
	
	public string name;
	
	public bool isSkillMoving;
	public float skillMoveSpeed;
	
	protected RaycastHit2D[] hits;
	private DetectorCollision detector;
	public float skillAttackLength;
	
	public Transform dustTransform;
	
	public GameObject effect;
	
	private void Awake(){
		base.Awake();
		detector = GetComponent<DetectorCollision>();
	}
	
	
	private void Update(){
		if (isSkillMoving){
			transform.Translate(new Vector2(skillMoveSpeed*Time.deltaTime, 0));
			
			// The cast direction follows the player's current facing each frame, not this object's
			// rotation.
			if (PlayerController.Instance.currentDirection == "right")
				hits = detector.DetectedCollision(transform.position, Vector2.right, skillAttackLength);
			else
				hits = detector.DetectedCollision(transform.position, Vector2.left, skillAttackLength);
				
			if (hits.Length > 1){
				foreach (RaycastHit2D hit in hits){
					if(hit.collider.tag == "Enemy"){
						
						SoundManager.Instance.MakeRandomHitSound();
						SpecialEffectsHelper.Instance.GenSwordSkillEffect(hit.collider.gameObject);
						hit.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
					}
				}
			}
		}
	}
	
	public override void UseSkill(){
		StopOtherSkillThread();
		animator.Play(name);
		// Time.timeScale = 0 also makes Time.deltaTime 0, so the Translate in Update makes no
		// progress until the scale is raised again.
		Time.timeScale = 0;
		effect.SetActive(true);
		
		SoundManager.Instance.MakeSkillSound();
		
		PlayerController.Instance.UseSkill();
	}
	
	public void GenDust(){
		SpecialEffectsHelper.Instance.DustEffect(dustTransform.position, dustTransform.rotation);
	}
	
	public override void TurnLeft(){
		PlayerController.Instance.ChangeDirection("left");
	}
	
	public override void TurnRight(){
		PlayerController.Instance.ChangeDirection("right");
	}
	
	public void StartMove(){
		isSkillMoving = true;
	}
	
	public void FinishMove(){
		isSkillMoving = false;
	}
	
	void OnCollisionEnter2D(Collision2D other){
		if(isSkillMoving == false)
			return;
			
		if(other.gameObject.tag == "Enemy"){
			other.gameObject.GetComponent<AbstractEnemyScript>().Die();
		}
	}
}

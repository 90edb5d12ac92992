/*
 * Moves the player in steps on each tap, and on the way attacks the first enemy found by a ray
 * from rayOrigion. A tap on the right or left half of the screen starts MoveRight or MoveLeft.
 * These flip the parent object and run the Move2 coroutine, which moves the parent toward a point
 * distanceMove away and calls Attack. CastAttack resolves the hit or miss and clears isUsingSkill,
 * which lets the next tap be taken. Die takes health away one hit at a time and, at zero, starts
 * the death push and the game over coroutine.
 */
using UnityEngine;
using System.Collections;

public class PlayerControler2 : PlayerController {
	public Transform rayOrigion;

	void Update() {
		if( Input.GetMouseButtonDown(0))
		{
			// Taps in the bottom fifth of the screen are ignored; for example, with a height of
			// 1080 only taps with y above 216 move the player. A tap exactly on the centre x
			// matches neither branch.
			if(Input.mousePosition.y > Screen.height/5  && GameStateManager.Instance().gameState != GameState.Paused){
				if(Input.mousePosition.x > Screen.width/2)
				{
					MoveRight();
				}
				if(Input.mousePosition.x < Screen.width/2)
				{
					MoveLeft();
				}
			}
		}
		detector.DrawRay(rayOrigion.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
	}

	public override void MoveRight()
	{   
		// isUsingSkill stays true from here until CastAttack ends, so taps in that time are
		// dropped.
		if (isUsingSkill) return; 
		if(!isAttacking && !isDie){
			isUsingSkill = true;
			// Cancels any running Move2 so that two moves never drive the parent at the same time.
			StopAllCoroutines();
			isAttacking = true;
			ChangeDirection("right");
			// The parent transform is moved, not this one; the target keeps the parent's current
			// y.
			Vector2 target = new Vector2(transform.parent.position.x + distanceMove,transform.parent.position.y);
			animator.Play("Move");
			// Started by name, so that StopAllCoroutines in Die and in the move methods can stop
			// it.
			StartCoroutine("Move2", target);
		}
	}

	public override void MoveLeft(){
		if (isUsingSkill) return;
		if(!isAttacking & !isDie) {
			isUsingSkill = true;
			StopAllCoroutines();
            animator.Play("Move");
			isAttacking = true;
			ChangeDirection("left");
			Vector2 target = new Vector2(transform.parent.position.x - distanceMove,transform.parent.position.y);
			StartCoroutine("Move2", target);
		}
	}

	public IEnumerator Move2(Vector2 target){
		var stopMove = false;
		var hasAttacked = false;
		// Ends when the parent lands exactly on target, which MoveTowards reaches, or when an
		// enemy enters the ray.
		while ( Vector2.Distance( gameObject.transform.parent.position, target ) > 0 && !stopMove ) 
		{
            transform.parent.position = Vector3.MoveTowards( transform.parent.position, target, moveSpeed * Time.deltaTime );

			hits = detector.DetectedCollision(rayOrigion.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
				if(hits.Length > 1)
				{
					foreach(RaycastHit2D target_i in hits)
					{
						if(target_i.collider.tag == "Enemy")
						{
							Attack();
							hasAttacked = true;
							stopMove = true;
                            break;
						}
					}
				}
			yield return null;
		}
		// If no enemy was met on the way, Attack still runs once at the end of the move, so each
		// move ends with exactly one Attack call.
		if (!hasAttacked) {
			Attack();
		}
	}

	public override void CastAttack()
	{	 
		var hasSuccessAttack = false;
		hits = detector.DetectedCollision(rayOrigion.position, currentDirection == "right" ? Vector2.right : Vector2.left, attackLength);
		// Every enemy hit by the ray is killed, not only the first; the hit sound and effect play
		// once for each of them.
		if(hits.Length > 1)
		{
			foreach(RaycastHit2D target_i in hits)
			{
				if(target_i.collider.tag == "Enemy")
				{
					SoundManager.Instance.MakeRandomHitSound();
					SpecialEffectsHelper.Instance.GenRandomEffect(target_i.collider.gameObject);
					target_i.collider.gameObject.GetComponent<AbstractEnemyScript>().Die();
					if(!hasSuccessAttack){
						hasSuccessAttack = true;
						delayToReturnIdle = DELAY_HIT;
					}
				}
			}

			// A hit clears isAttacking here before FinishAttack; a miss shows missAnimation and
			// uses the longer DELAY_MISS delay.
			if(hasSuccessAttack){
				isAttacking = false;
				delayToReturnIdle = DELAY_HIT;
				FinishAttack();
			} else {
				SoundManager.Instance.MakeMissSound();
				missAnimation.SetActive(true);
				delayToReturnIdle = DELAY_MISS;
				FinishAttack();
			}
		}
		else
		{
			SoundManager.Instance.MakeMissSound();
			missAnimation.SetActive(true);
			delayToReturnIdle = DELAY_MISS;
			FinishAttack();
		}
        isUsingSkill = false;
	}

	public override void ChangeDirection(string direction)
	{
		// Rotates the parent 180 degrees about Y for left; any string other than "right" or "left"
		// is stored without any rotation.
		if(currentDirection == direction) return;

		if(direction == "right"){
			transform.parent.rotation = Quaternion.Euler(new Vector3(0,0,0));
		}

		if(direction == "left"){
			transform.parent.rotation = Quaternion.Euler(new Vector3(0,180,0));
		}

		currentDirection = direction;
	}

	public override void Die(string directionOfAttack){
		// While canGetHit is false, hits are ignored entirely, even after death.
		if(!canGetHit) return;

		float forceX = 220f;
		float force = 300f;
		if(isDie) return;
		currentHealth -- ;
		UpdateHealthBar();
		SpecialEffectsHelper.Instance.GenRandomEffect(gameObject.transform.parent.gameObject);

		if(currentHealth > 0){
			BlinkScript.instance.BlinkWhenGetHit();
		}
		else{
			isDie = true;
			StopAllCoroutines();
			// Also stops the skill coroutines, so a skill in progress cannot keep acting after
			// death.
			SkillCenter.instance.StopAllCoroutines();
			// The player turns toward the side the attack came from and is pushed away from it: an
			// attack from "right" faces right and pushes (-220, 300).
			if(directionOfAttack == "right"){
				ChangeDirection("right");
				animator.Play("Dying");
				rig2D.AddForce(new Vector2(-forceX,force));
			}

			else{
				ChangeDirection("left");
				animator.Play("Dying");
				rig2D.AddForce(new Vector2(forceX,force));
			}

			GameController.Instance.StartCoroutine("GameOver");
		}
	}
}

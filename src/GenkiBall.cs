/*
 * Moves a falling ball until it drops below explosionY, then switches it to an exploding state
 * that kills enemies. While exploded, each frame it casts a horizontal ray centred on the ball and
 * kills every enemy-tagged collider along it. The trigger handler also kills touching enemies, but
 * only after the explosion starts and until Dissapear sets hasFinishExplosion.
 */
using UnityEngine;

public class GenkiBall : MonoBehaviour {
	public string direction;
	public float moveSpeed;
	public float moveSpeedY;
	
	public bool hasExplosion;
	public bool hasFinishExplosion;
	
	public float explosionY;
	
	public Transform rayOrigion;
	
	public float length;
	
	private RaycastHit2D[] hits;
	
	public string name = "Explosion";
	
	void Update(){
		if (!hasExplosion){
			transform.Translate(new Vector2(moveSpeed * Time.deltaTime, moveSpeedY * Time.deltaTime));
	
			// The height check runs each frame while the ball is moving, and hasExplosion stops
			// both the movement and any second animation or sound.
			if(transform.position.y < explosionY){
				GetComponent<Animator>().Play(name);
				hasExplosion = true;
				
				SoundManager.Instance.MakeExplosionSound();
			}
		}
		
		if(hasExplosion){
			Vector2 rayOrigionOffset = transform.position;
			// Shifting the origin back by half the length centres the ray on the ball: at x = 5
			// with length 4 the ray spans x = 3 to 7.
			rayOrigionOffset.x = rayOrigionOffset.x - length/2;
			rayOrigion.position = rayOrigionOffset;
		
			Debug.DrawRay(rayOrigion.position, Vector2.right * length, Color.red);
			hits = 	Physics2D.RaycastAll(rayOrigion.position, Vector2.right, length);
		
			if (hits.Length > 0){
				foreach (RaycastHit2D hit in hits){
					if(hit.collider.tag == "Enemy"){
						hit.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
						SpecialEffectsHelper.Instance.GenRandomSkillEffect(hit.collider.gameObject);
						SoundManager.Instance.MakeRandomHitSound();
					}
				}
			}
		}
	}
	
	public Vector2 GetRayDirection(){
		if(transform.rotation.eulerAngles.y == 0){
			return Vector2.right;
		}else{
			return -Vector2.right;
		}
	}
	
	public void SetDirection(string direction){
		this.direction = direction;
	}
	
	private void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Enemy" && !hasFinishExplosion && hasExplosion){
			other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
		}
	}
	
	public void RemoveObject(){
		Destroy(gameObject);
	}
	
	public void Dissapear(){
		hasFinishExplosion = true;
	}
	
	public void MakeExplosionSound(){
		SoundManager.Instance.MakeExplosionSound();
	}
	
	public void MakeBlastSound(){
		SoundManager.Instance.MakeBlastSound();
	}
	
	public void Remove(){
		Destroy(this.gameObject);
	}
	
	private void OnBecameInvisible(){
		Destroy(this.gameObject);
	}
}

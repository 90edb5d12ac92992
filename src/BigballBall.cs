/*
 * Drives a projectile that flies until it touches an enemy, then plays its explosion animation and
 * kills every enemy it touches until Dissapear sets hasFinishExplosion. Update moves it only while
 * hasExplosion is false, and the trigger handler sets that flag on first contact, so the animation
 * and sound play once.
 */
using UnityEngine;

public class BigballBall : MonoBehaviour {
	public string direction;
	public float moveSpeed;
	public float moveSpeedY;
	
	public bool hasExplosion;
	public bool hasFinishExplosion;
	
	public string name = "Explosion";
	
	void Update(){
		if (!hasExplosion){
			// Translate works in local space, so a ball rotated 180 degrees about y travels the
			// opposite way in x.
			transform.Translate(new Vector2(moveSpeed * Time.deltaTime, moveSpeedY * Time.deltaTime));
		}
	}
	
	public void SetDirection(string direction){
		this.direction = direction;
	}
	
	private void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Enemy"){
			if (!hasExplosion){
				GetComponent<Animator>().Play(name);
				hasExplosion = true;
				
				MakeExplosionSound();
			}
			
			if (!hasFinishExplosion){
				other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			}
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

/*
 * Flies a ball until it touches an enemy, then plays its explosion once and kills every enemy it
 * touches until Dissapear sets hasFinishExplosion. Movement here is in world space, with the sign
 * of x taken from the y rotation.
 */
using UnityEngine;

public class TienBigbangBall : MonoBehaviour {
	public string direction;
	public float moveSpeed;
	public float moveSpeedY;
	
	public bool hasExplosion;
	public bool hasFinishExplosion;
	
	public string name = "Explosion";
	
	void Update(){
		if (!hasExplosion){
			Vector2 position = transform.position;
			position.x += moveSpeed*GetIntDirection()*Time.deltaTime;
			position.y += moveSpeedY * Time.deltaTime;
			transform.position = position;
		}
	}
	
	public void SetDirection(string direction){
		this.direction = direction;
	}
	
	public int GetIntDirection(){
		Debug.Log(transform.eulerAngles.y);
		// Each call logs the y angle. Only exactly 0 counts as facing right, so 180, or a value
		// near zero such as 359.9, gives -1.
		if (transform.rotation.eulerAngles.y == 0)
			return 1;
		
		return -1;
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

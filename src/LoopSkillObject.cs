/*
 * Moves a projectile horizontally in its facing direction and vertically at a fixed speed, killing
 * enemies it touches, and lets it wrap once from one screen boundary marker to the other. Start
 * schedules its destruction after 2 seconds, whatever it hits.
 */
using UnityEngine;

public class LoopSkillObject : MonoBehaviour {
	public string direction;
	public float moveSpeed;
	public float moveSpeedY;
	
	public bool hasExplosion;
	public bool hasFinishExplosion;
	
	public float delayExplosionTime;
	private bool check;
	
	void Start(){
		Destroy(gameObject, 2.0f);
	}
	
	void Update(){
		Vector2 position = transform.position;
		position.x += moveSpeed*GetIntDirection()*Time.deltaTime;
		position.y += moveSpeedY * Time.deltaTime;
		transform.position = position;
	}
	
	public void SetDirection(string direction){
		this.direction = direction;
	}
	
	public int GetIntDirection(){
		// Only an exact y angle of 0 counts as facing right; any other angle, such as 180, gives
		// -1.
		if (transform.rotation.eulerAngles.y == 0)
			return 1;
		
		return -1;
	}
	
	private void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Enemy"){
			other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			SpecialEffectsHelper.Instance.GenRandomSkillEffect(other.gameObject);
			SoundManager.Instance.MakeRandomHitSound();		
		}
		
		// check limits the wrap to one jump. An object moving right that touches the right marker
		// moves to the left marker's x and keeps its own y; an object moving left does the
		// reverse.
		if (!check){
			if (GetIntDirection() == 1){
				if (other.tag == "BoxPointRight"){
					check = true;
					Vector2 position = BoxPointLeft.instance.gameObject.transform.position;
					gameObject.transform.position = new Vector2(position.x, transform.position.y);
				}
			} else {
				if (other.tag == "BoxPointLeft"){
					check = true;
					Vector2 position = BoxPointRight.instance.gameObject.transform.position;
					gameObject.transform.position = new Vector2(position.x, transform.position.y);
				}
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
}

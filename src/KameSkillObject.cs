/*
 * Stretches a beam segment from a fixed origin until it reaches maxSize, keeping the end piece at
 * its tip, then destroys the parent object. Enemies entering its trigger are killed.
 */
using UnityEngine;

public class KameSkillObject : MonoBehaviour {
	
	public float currentSize;
	public float startWidth;
	public float speed;
	public Transform origionPosition;
	
	public float maxSize;
	
	public GameObject kameEnd;
	
	private RaycastHit2D[] hits;
	
	void Awake(){
		startWidth = GetComponent<BoxCollider2D>().bounds.size.x;
		currentSize = startWidth;
	}
	
	void Update(){
		if (currentSize < maxSize){
			currentSize = currentSize + speed*Time.timeScale;
			transform.localScale = new Vector3(currentSize/startWidth, transform.localScale.y, transform.localScale.z);
			// With a start width of 1 and current size 3 facing right, the scale is 3, the centre
			// sits at origin + 1 and the end piece at origin + 3, so the segment spans from the
			// origin to the tip.
			transform.position = new Vector2(origionPosition.position.x + (currentSize - startWidth)/(2*GetIntDirection()),
				origionPosition.position.y);
				
			kameEnd.transform.position = new Vector2(origionPosition.transform.position.x + currentSize*GetIntDirection(),
				kameEnd.transform.position.y);
		} else {
			Destroy(transform.parent.gameObject);
		}
	}
	
	void OnTriggerEnter2D(Collider2D enemy){
		if (enemy.tag == "Enemy"){
			enemy.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			SoundManager.Instance.MakeHit1Sound();
			SpecialEffectsHelper.Instance.GenRandomSkillEffect(enemy.gameObject);
		}
	}
	
	public int GetIntDirection(){
		if (transform.parent.rotation.y == 0)
			return 1;
		
		return -1;
	}
	
	private void OnBecameInvisible(){

	}
}

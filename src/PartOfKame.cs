/*
 * Kills enemies that enter this beam segment's trigger. Hide puts back the sprite seen at Start
 * before switching the segment off.
 */
using UnityEngine;

public class PartOfKame : MonoBehaviour {

	private Sprite startSprite;
	
	void Start(){
		startSprite = GetComponent<SpriteRenderer>().sprite;
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Enemy"){
			other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			SoundManager.Instance.MakeHit1Sound();
			SpecialEffectsHelper.Instance.GenRandomSkillEffect(other.gameObject);
		}
	}
	
	public void Hide(){
		GetComponent<SpriteRenderer>().sprite = startSprite;
		gameObject.SetActive(false);
	}
}

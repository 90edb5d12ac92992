/*
 * Base for reusable skill objects that are hidden rather than destroyed. Start records the current
 * sprite. Each time the object is disabled, OnDisable restores the stored scale and sprite, so the
 * next activation starts from the same look. Entering enemies get the skill death, a random skill
 * effect and a hit sound, and animation-called helpers hide or remove the object or play sounds.
 */
using UnityEngine;

public class SkillObjectDontDestroy : MonoBehaviour
{
    /// <summary>
    /// These values are set in the inspector, not read from the starting scale. OnDisable writes
    /// them back as the local scale, so they must match the intended size.
    /// </summary>
    public float origionalScalex;
    public float origionalScaley;
    public Sprite orioginalSprite;
    /// <summary>
    /// Start runs only on the first activation, so the stored sprite is the one present at that
    /// moment.
    /// </summary>
    private void Start() {
        orioginalSprite=GetComponent<SpriteRenderer>().sprite;
    }
   private void OnTriggerEnter2D (Collider2D other) 
	{
		if (other.tag == "Enemy")
		{
			other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			SpecialEffectsHelper.Instance.GenRandomSkillEffect(other.gameObject);
			SoundManager.Instance.MakeRandomHitSound();	
		}
	}
    public void Remove(){
        Destroy(gameObject);
    }
    public void OnDisable() {
        transform.localScale=new Vector2(origionalScalex,origionalScaley);
        SetToOrigionalSprite();
    }
    public void Hide(){
        gameObject.SetActive(false);
    }
    public void SetToOrigionalSprite(){
        //set to origional sprite
        if(orioginalSprite!=null){
            GetComponent<SpriteRenderer>().sprite=orioginalSprite;
        }
    }
    public void MakeSusanooAttackSound(){
      
    }
     public void MakeWindSound(){
         SoundManager.Instance.MakeMissSound();
     }
     public void MakeSwordSound(){
        SoundManager.Instance.MakeSwordSound();
     }
}

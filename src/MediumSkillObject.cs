/*
 * The trigger handler here calls Die with 2 on each entering enemy, then shows a random effect and
 * plays a hit sound. Scale and sprite resetting come from SkillObjectDontDestroy.
 */
using UnityEngine;

public class MediumSkillObject : SkillObjectDontDestroy
{
    private void OnTriggerEnter2D(Collider2D other)
    {
		if (other.tag == "Enemy")
		{
			other.gameObject.GetComponent<AbstractEnemyScript>().Die(2);
			SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
			SoundManager.Instance.MakeRandomHitSound();	
		}
    }
}

/*
 * Any enemy-tagged collider entering this trigger gets a sword effect, the skill death and a sword
 * sound. That collider's object must carry an AbstractEnemyScript.
 */
using UnityEngine;

public class IchigoSwordObject : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
			SpecialEffectsHelper.Instance.GenSwordSkillEffect(other.gameObject);
            other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
             SoundManager.Instance.MakeSwordSound();
        }
    }
}

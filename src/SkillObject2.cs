/*
 * Moves a projectile each frame along its local axes by moveSpeedX and moveSpeedY. It kills every
 * enemy it passes through with DieBySkill and goes on moving. Once no camera sees it, it is
 * deactivated rather than destroyed, so it can be reused.
 */
using UnityEngine;

public class SkillObject2 : MonoBehaviour
{
    public float moveSpeedX;
    public float moveSpeedY;
    
    private void Update()
    {
        // Translate uses local space, so the object's rotation sets the world direction of travel.
        transform.Translate(new Vector2(moveSpeedX * Time.deltaTime, moveSpeedY * Time.deltaTime));
    }

    void OnTriggerEnter2D( Collider2D other )
	{
		if(other.tag == "Enemy")
        {
            SpecialEffectsHelper.Instance.GenSwordSkillEffect(other.gameObject);
            other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			SoundManager.Instance.MakeRandomHitSound();
		}
    }

    void OnBecameInvisible() {
        Hide();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

/*
 * Moves a single-use projectile along its local axes. It kills the first enemy it touches with
 * Die() and destroys itself at once. If it leaves the view first, it is also destroyed.
 */
using UnityEngine;

public class SmallSkillObject : MonoBehaviour
{
    public float moveSpeedX;
    public float moveSpeedY;
    
    private void Update()
    {
        transform.Translate(new Vector2(moveSpeedX * Time.deltaTime, moveSpeedY * Time.deltaTime));
    }

    void OnTriggerEnter2D( Collider2D other )
	{
		if(other.tag == "Enemy")
        {
			SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
			other.gameObject.GetComponent<AbstractEnemyScript>().Die();
			SoundManager.Instance.MakeRandomHitSound();
            // Destroying here means only one enemy can be hit.
            Destroy(gameObject);
		}
    }

    void OnBecameInvisible() {
        Destroy(gameObject);
    }
}

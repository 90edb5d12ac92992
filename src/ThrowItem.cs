/*
 * Moves a thrown item each frame along its local axes and deals 1 damage to any enemy it touches.
 * With hasExplosionEffect it stops and plays "Explosion", staying in place; otherwise it is
 * destroyed at once and a hit effect is shown. It is also destroyed when it leaves the view, or
 * when RemoveObject is called.
 */
using UnityEngine;

public class ThrowItem : MonoBehaviour
{
    public float moveSpeedX;
    public float moveSpeedY;

    public bool hasExplosionEffect;
    
    void Update()
    {
        transform.Translate(new Vector2(moveSpeedX * Time.deltaTime, moveSpeedY * Time.deltaTime));
    }

    void OnTriggerEnter2D( Collider2D other )
	{
		if(other.tag == "Enemy")
        {
            other.gameObject.GetComponent<AbstractEnemyScript>().Die(1);
			SoundManager.Instance.MakeRandomHitSound();

            // The exploding version stays in place and keeps its trigger, so further enemies that
            // enter during the animation also take Die(1).
            if (hasExplosionEffect)
            {
                moveSpeedX = 0;
                moveSpeedY = 0;
                GetComponent<Animator>().Play("Explosion");
            }
            else
            {
                Destroy(gameObject);
			    // Still runs after Destroy above, because Unity destroys the object only at the
			    // end of the frame.
			    SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
            }
		}
    }

    void OnBecameInvisible() {
        Destroy(gameObject);
    }

    public void RemoveObject()
    {
        Destroy(gameObject);
    }
}

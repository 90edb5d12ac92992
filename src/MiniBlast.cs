/*
 * Moves a blast projectile along its local x axis until it first touches an enemy. On that contact
 * it plays the Animator state named by name and stops moving. Every enemy that enters the trigger
 * gets DieBySkill until Dissapear sets hasFinishExplosion. The object destroys itself through
 * RemoveObject or Remove, or when no camera can see it.
 */
using UnityEngine;

public class MiniBlast : MonoBehaviour
{
    public string direction;
    public float moveSpeed;
    public bool hasExplosion;
    public bool hasFinishExplosion;

    /// <summary>
    /// The Animator state played on the first enemy contact.
    /// </summary>
    public string name = "Explosion";

    void Update()
    {
        // Once hasExplosion is set the blast stays where it hit.
        if (!hasExplosion)
        {
            transform.Translate(new Vector2(moveSpeed * Time.deltaTime, 0));
        }
    }

    public void SetDirection(string direction)
    {
        this.direction = direction;
    }

    void OnTriggerEnter2D( Collider2D other )
	{
		if(other.tag == "Enemy")
        {
            // Only the first enemy starts the animation; later enemies entering during the
            // explosion do not restart it.
            if (!hasExplosion)
            {
                GetComponent<Animator>().Play(name);
                hasExplosion = true;
            }
			
            // Enemies that enter after Dissapear are no longer killed, even though the object may
            // still exist.
            if (!hasFinishExplosion)
            {
                other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
            }
		}
    }

    public void RemoveObject()
    {
        Destroy(gameObject);
    }
    public void Dissapear()
    {
        hasFinishExplosion = true;
    }
    public void MakeExplosionSound()
    {
        SoundManager.Instance.MakeExplosionSound();
    }

    public void MakeBlastSound()
    {
        SoundManager.Instance.MakeBlastSound();
    }

    public void Remove()
    {
        Destroy(gameObject);
    }

    void OnBecameInvisible() {
        Destroy(gameObject);
    }
}

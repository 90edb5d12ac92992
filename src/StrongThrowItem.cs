/*
 * Handles a thrown object that explodes on the first enemy it touches. On first contact it kills
 * the enemy with a damage value of 2, unless Dissapear has already been called. It then either
 * stops and plays an explosion or vanishes at once with a hit effect.
 */
using UnityEngine;

public class StrongThrowItem : ThrowItem
{
    private bool hasExplosion;
    public bool hasFinishExplosion;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy" && !hasExplosion)
        {
            if (!hasFinishExplosion)
            {
                // hasExplosion ensures that only the first enemy touched is hit, even if several
                // colliders overlap the object.
                other.gameObject.GetComponent<AbstractEnemyScript>().Die(2);
            }
            hasExplosion = true;
            //play explosion sound
            if (hasExplosionEffect)
            {
                SoundManager.Instance.MakeExplosionSound();
                moveSpeedX = 0;
                moveSpeedY = 0;
                GetComponent<Animator>().Play("Explosion");
            }
            else
            {
                SoundManager.Instance.MakeRandomHitSound();
                Destroy(gameObject);
                SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
            }
        }
    }

    public void Dissapear()
    {
        hasFinishExplosion = true;
    }

    public void Remove()
    {
        Destroy(gameObject);
    }
}

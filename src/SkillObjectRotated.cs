/*
 * Moves a projectile in world space, so its rotation does not change its path. It kills each enemy
 * it passes through with DieBySkill, plus a sword effect and hit sound. When it leaves the view,
 * it resets its scale and deactivates for reuse.
 */
using UnityEngine;

public class SkillObjectRotated : MonoBehaviour
{
    public float moveSpeedX;
    public float moveSpeedY;

    public float startScaleX;
    public float startScaleY;

    private void Update()
    {
        // World coordinates are used on purpose here; a rotated object still travels along world x
        // and y.
        Vector2 position = transform.position;
        position.x += moveSpeedX * Time.deltaTime;
        position.y += moveSpeedY * Time.deltaTime;
        transform.position = position;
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
        // Restores the starting scale with z set to 1 before deactivating, so any scaling applied
        // while active does not carry into the next use.
        transform.localScale = new Vector3(startScaleX, startScaleY, 1);
        gameObject.SetActive(false);
    }
}

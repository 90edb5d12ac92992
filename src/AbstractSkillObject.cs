/*
 * Handles a skill projectile: each object tagged "Enemy" it touches is killed through DieBySkill,
 * and a sword effect and a hit sound play. Enabling it plays a lightning sound, and disabling it
 * restores the sprite it started with.
 */
using UnityEngine;

public class AbstractSkillObject : MonoBehaviour {
    public string direction;
    Sprite startSprite;
    void Start()
    {
        // Captured once, so OnDisable can undo sprite changes made while the object was active.
        startSprite = GetComponent<SpriteRenderer>().sprite;
    }
    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Enemy") {
            SpecialEffectsHelper.Instance.GenSwordSkillEffect(other.gameObject);
            // Every object tagged "Enemy" must carry an AbstractEnemyScript, or GetComponent
            // returns null here.
            other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
            SoundManager.Instance.MakeRandomHitSound();
        }
    }
    public void SetDirection(string direction) {
        this.direction = direction; 
    }
    void OnEnable()
    {
        SoundManager.Instance.MakeLightingSound();
    }
    void OnDisable()
    {
        // When the object is reactivated, it starts again from its first sprite.
        GetComponent<SpriteRenderer>().sprite = startSprite;
    }
    void Remove()
    {
        Destroy(this.gameObject);
    }
}

/*
 * Skill object that deals 2 damage to each Enemy its trigger touches, with an effect and hit
 * sound, and plays a miss sound when it starts. Move steps it deltaX along its facing, read from
 * its rotation: a y rotation component of exactly zero means right, any other value left. Hide
 * deactivates it.
 */
using UnityEngine;

public class BuuLeg : AbstractSkillObject
{
    public float deltaX;

    // Use this for initialization
    void Start()
    {
        //Sound
        SoundManager.Instance.MakeMissSound();
    }

    void OnTriggerEnter2D(Collider2D other) {
        if(other.tag == "Enemy") {
            SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
            other.gameObject.GetComponent<AbstractEnemyScript>().Die(2);
            //sound
            SoundManager.Instance.MakeRandomHitSound();
        }
    }

    private void Move() {
        SoundManager.Instance.MakeMissSound();

        transform.position = new Vector2(transform.position.x + deltaX * GetDirection(), transform.position.y);
    }

    public int GetDirection() {
        if(transform.rotation.y == 0) {
            return 1;
        }
        return -1;
    }

    void OnEnable() {

    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    //Animation handle
    public void MakeSwordSound() {
        SoundManager.Instance.MakeSwordSound();
    }
}

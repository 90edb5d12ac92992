/*
 * Runs a combo skill: ChangeToLoop plays Skill3, makes the player hittable and sets isUsingCombo,
 * while which taps only turn the player. CastComboAttack and CastLongAttack cast from this object
 * along the player's facing. The first deals 2 damage and the second calls DieBySkill on each
 * enemy hit. FinishCombo plays the skill sound, waits skillTime and, unless the player has died,
 * ends with Skill3End and a blast sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuuCombo : SkillCenter
{
    public float skillTime;       //thời gian mỗi skill
    public bool isUsingCombo;

    //Buu
    public float comboAttackLength;
    /// <summary>
    /// Ray lengths for CastComboAttack (comboAttackLength) and CastLongAttack (longAttackLength).
    /// </summary>
    public float longAttackLength;
    /// <summary>
    /// Shared buffer, overwritten by each cast.
    /// </summary>
    private RaycastHit2D[] hits;

    void Update() {
        if (isUsingCombo) {
            if (Input.GetMouseButtonDown(0)) {
                // Same tap areas as the player's own input: outside the bottom fifth, not paused,
                // and split at the screen's vertical midline.
                if (Input.mousePosition.y > Screen.height / 5 && GameStateManager.Instance().gameState != GameState.Paused) {
                    if (Input.mousePosition.x > Screen.width / 2) {
                        //Right
                        PlayerController.Instance.ChangeDirection("right");
                    }
                    if (Input.mousePosition.x < Screen.width / 2) {
                        //left
                        PlayerController.Instance.ChangeDirection("left");
                    }
                }
            }
        }
    }

    //Buu
    public void CastComboAttack() {
        //raycast demo
        DetectorCollision.Instance.DrawRay(transform.position, PlayerController.Instance.currentDirection == "right" ? Vector2.right : Vector2.left, comboAttackLength);

        bool hasSuccessAttack = false;

        //raycast
        hits = DetectorCollision.Instance.DetectedCollision(transform.position, PlayerController.Instance.currentDirection == "right" ? Vector2.right : Vector2.left, comboAttackLength);

        // Fewer than two hits plays the miss sound; two or more with no Enemy among them play
        // nothing.
        if (hits.Length > 1) {
            foreach (RaycastHit2D cast in hits) {
                if (cast.collider.tag == "Enemy") {
                    //sound
                    SoundManager.Instance.MakeRandomHitSound();
                    SpecialEffectsHelper.Instance.GenRandomEffect(cast.collider.gameObject);
                    // Fixed damage of 2, whatever the player's super or buff state.
                    cast.collider.gameObject.GetComponent<AbstractEnemyScript>().Die(2);
                    if (!hasSuccessAttack) {
                        hasSuccessAttack = true;
                    }
                }
            }
        } else {
            //sound
            SoundManager.Instance.MakeMissSound();
        }
    }

    public void CastLongAttack() {
        //raycast demo
        DetectorCollision.Instance.DrawRay(transform.position, PlayerController.Instance.currentDirection == "right" ? Vector2.right : Vector2.left, longAttackLength);

        bool hasSuccessAttack = false;

        //raycast
        hits = DetectorCollision.Instance.DetectedCollision(transform.position, PlayerController.Instance.currentDirection == "right" ? Vector2.right : Vector2.left, longAttackLength);

        if (hits.Length > 1) {
            foreach (RaycastHit2D cast in hits) {
                if (cast.collider.tag == "Enemy") {
                    //sound
                    SoundManager.Instance.MakeRandomHitSound();
                    SpecialEffectsHelper.Instance.GenRandomEffect(cast.collider.gameObject);
                    // Kills through DieBySkill rather than a damage amount.
                    cast.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
                    if (!hasSuccessAttack) {
                        hasSuccessAttack = true;
                    }
                }
            }
        } else {
            //sound
            SoundManager.Instance.MakeMissSound();
        }
    }

    public void ChangeToLoop() {
        // Skipped after death so Dying stays; it also makes the player hittable again for the
        // combo.
        if(!PlayerController.Instance.isDie) {
            animator.Play("Skill3");
            isUsingCombo = true;
            PlayerController.Instance.canGetHit = true;
        }
    }

    /// <summary>
    /// Clearing isUsingCombo stops taps from turning the player.
    /// </summary>
    public void SetFinishCombo() {
        isUsingCombo = false;
    }

    public void SetStartCombo() {
        isUsingCombo = true;
    }

    /// <summary>
    /// The death check after the wait keeps Skill3End from replacing Dying.
    /// </summary>
    public IEnumerator FinishCombo() {
        //Sound
        SoundManager.Instance.MakeSkillSound();
        yield return new WaitForSeconds(skillTime);
        if (!PlayerController.Instance.isDie) {
            animator.Play("Skill3End");
            isUsingCombo = false;

            SoundManager.Instance.MakeBlastSound();
        }
    }
}

/*
 * Runs an aura skill window. While isUsingSkill is true, Update turns the player toward the tapped
 * screen half and casts a ray from this object along the facing direction, killing enemies with
 * the skill death. The aura methods only toggle visibility and never change isUsingSkill, so the
 * damage window is controlled separately from what is shown. ChangeToLoop waits delayToLoop, plays
 * Loop and chains ChangeToEnd, which plays End after skillTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KaioKen : SkillCenter
{
    public GameObject saura;
    public GameObject hitEffect;
    public Transform skillTransform;
    public float delayToLoop;
    public float skillTime;
    public bool isUsingSkill;
    DetectorCollision detector;
    protected RaycastHit2D[] hits;
    public float skillAttackLength;
    public SkillCenterButton centerButton;
    void Update()
    {
        if (isUsingSkill)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Taps in the bottom fifth or while paused are skipped. On a 1920 by 1080 screen,
                // a tap at (1200, 500) turns the player right and one at (900, 500) turns them
                // left.
                if (Input.mousePosition.y > (Screen.height / 5) && GameStateManager.Instance().gameState != GameState.Paused)
                {
                    if (Input.mousePosition.x > (Screen.width / 2))
                    {
                        PlayerController.Instance.ChangeDirection("right");
                    }
                    if (Input.mousePosition.x < (Screen.width / 2))
                    {
                        PlayerController.Instance.ChangeDirection("left");
                    }
                }

            }
            // Uses the shared DetectorCollision instance, not a component on this object; the ray
            // length is skillAttackLength.
            hits = DetectorCollision.Instance.DetectedCollision(transform.position, PlayerController.Instance.currentDirection == "right" ? Vector2.right : Vector2.left, skillAttackLength);
            // With fewer than two hits, nothing is processed this frame.
            if (hits.Length > 1)
            {
                foreach (RaycastHit2D hit in hits)
                {
                    if (hit.collider.tag == "Enemy")
                    {
                        SoundManager.Instance.MakeRandomHitSound();
                        SpecialEffectsHelper.Instance.GenRandomEffect(hit.collider.gameObject);
                        hit.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
                    }
                }
            }
        }
    }
    public void SumonCircle()
    {
        saura.SetActive(true);
    }
    public void HideCircle()
    {
        saura.SetActive(false);
    }
    public void ShowHitEffect()
    {
        hitEffect.SetActive(true);
    }
    public void HideHitEffect()
    {
        hitEffect.SetActive(false);
    }
    /// <summary>
    /// The time from starting ChangeToLoop to End is delayToLoop plus skillTime. For example, 0.5
    /// and 3 seconds put End at 3.5 seconds.
    /// </summary>
    public IEnumerator ChangeToLoop()
    {
        yield return new WaitForSeconds(delayToLoop);
        animator.Play("Loop");
        StartCoroutine(ChangeToEnd());
    }
    public IEnumerator ChangeToEnd()
    {
        yield return new WaitForSeconds(skillTime);
        animator.Play("End");
    }
    public void MakeSkillSound()
    {
        SoundManager.Instance.MakeSkillSound();
    }
    public void MakeBatQuaiHitSound()
    {
        SoundManager.Instance.MakeMissSound();
    }
    public void MakeBatQuaiFinishSound()
    {
    }
    /// <summary>
    /// Hides both effects but leaves isUsingSkill unchanged, so Update keeps casting while that
    /// flag stays true.
    /// </summary>
    public void HideEffectWhenDie(){
        HideHitEffect();
        HideCircle();
    }
}

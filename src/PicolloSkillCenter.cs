/*
 * Runs a slow-motion center skill. UseSkill runs the base start, forces the sprite visible, makes
 * the player immune and drops Time.timeScale to 0.2. It also starts a routine that later plays
 * Skill3End, restores normal time and, after delayBeforeCanGetHit, makes the player hittable
 * again. While isUsingSkill is set, Update turns the player toward the tapped screen half;
 * SetNonUsingSkill clears that flag. SumonMiniBomb spawns a bomb at miniBombTransform with a blast
 * sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PicolloSkillCenter : SkillCenter
{
    public bool isUsingSkill;
    public float skillCenterTime;
    public GameObject miniBomb;
    public Transform miniBombTransform;
    public float delayBeforeCanGetHit;
    void Update()
    {
        if (isUsingSkill)
        {
            if (Input.GetMouseButtonDown(0))
            {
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
        }
    }
    public override void UseSkill()
    {
        base.UseSkill();
        isUsingSkill = true;
        // Any running blink routine is stopped before the sprite is forced on, so the sprite stays
        // visible during the skill.
        BlinkScript.instance.StopAllCoroutines();
        BlinkScript.instance.EnableSprite();
        PlayerController.Instance.canGetHit = false;
        StartCoroutine(FinishSKillCenterThread());
        Time.timeScale = 0.2f;
    }
    IEnumerator FinishSKillCenterThread()
    {
        // WaitForSeconds runs on scaled time. At timeScale 0.2, a wait of skillCenterTime / 5
        // lasts skillCenterTime real seconds; for example, 2 seconds gives a scaled wait of 0.4.
        yield return new WaitForSeconds(skillCenterTime / 5);
        animator.Play("Skill3End");
        Time.timeScale = 1;
        // This wait runs at normal speed, since timeScale was reset just above.
        yield return new WaitForSeconds(delayBeforeCanGetHit);
        SetCanGetHit();
    }
    public void SetNonUsingSkill()
    {
        isUsingSkill = false;
    }
    public void SetCanGetHit()
    {
        PlayerController.Instance.canGetHit = true;
    }
    public void SumonMiniBomb()
    {

        Instantiate(miniBomb, miniBombTransform.position, miniBombTransform.rotation);
        SoundManager.Instance.MakeSmallBlastSound();
    }
    /// <summary>
    /// Refreshes the shared center button and clears the player's skill flag before passing
    /// delayToReturnIdle to AutoReturn.
    /// </summary>
    public override void AutoReturnIdleAfterSkillCenter()
    {
        SkillCenterButton.instance.Refresh();
        PlayerController.Instance.isUsingSkill = false;
        PlayerController.Instance.AutoReturn(delayToReturnIdle);
    }

}

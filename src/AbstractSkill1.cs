/*
 * Base for the first skill slot. UseSkill stops the second slot's and skill center's coroutines,
 * plays the state named after this GameObject and puts the player into skill mode.
 * AutoReturnIdleAfterSkill1 frees the player's input, schedules its idle return after
 * delayToReturnIdle, plays Idle here and refreshes the slot's buttons.
 */
using UnityEngine;

public class AbstractSkill1 : MonoBehaviour
{
    public static AbstractSkill1 instance;
    protected Animator animator;
    public float delayToReturnIdle;

    public void Awake() {
        instance = this;
        animator = GetComponent<Animator>();
    }

    public virtual void TurnLeft() {}

    public virtual void TurnRight() {}

    public virtual void UseSkill() {
        StopOtherSkillThread();
        animator.Play(name);
        PlayerController.Instance.UseSkill();
    }

    public void AutoReturnIdleAfterSkill1() {
        PlayerController.Instance.isUsingSkill = false;
        PlayerController.Instance.AutoReturn(delayToReturnIdle);
        animator.Play("Idle");
        Skill1ButtonsControl.instance.Refresh();
    }

    public void StopOtherSkillThread() {
        AbstractSkill2.instance.StopAllCoroutines();
        AbstractSkillCenter.instance.StopAllCoroutines();
    }

    //Animation handle
    public void RefreshSkill1Btn() {
        Skill1ButtonsControl.instance.Refresh();
    }
}

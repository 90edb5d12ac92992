/*
 * Base for the second skill slot; UseSkill does nothing unless overridden.
 * AutoReturnIdleAfterSkill2 is a coroutine: it refreshes the buttons, frees the player's input and
 * cancels the player's pending idle return at once, then plays Idle here after delayToReturnIdle.
 * StopOtherSkillThread stops coroutines on the first slot and the skill center.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AbstractSkill2 : MonoBehaviour
{
    public static AbstractSkill2 instance;
    protected Animator animator;
    public float delayToReturnIdle;

    public void Awake() {
        instance = this;
        animator = GetComponent<Animator>();
    }

    public virtual void TurnLeft() { }

    public virtual void TurnRight() { }

    public virtual void UseSkill() { }

    public IEnumerator AutoReturnIdleAfterSkill2()
    {
        Skill2ButtonsControl.instance.Refresh();
        PlayerController.Instance.isUsingSkill = false;
        PlayerController.Instance.StopAutoReturnThread();
        yield return new WaitForSeconds(delayToReturnIdle);
        animator.Play("Idle");
    }

    //Animation handle
    public void RefreshSkill2Btn() {
        Skill2ButtonsControl.instance.Refresh();
    }

    public void StopOtherSkillThread() {
        AbstractSkill1.instance.StopAllCoroutines();
        AbstractSkillCenter.instance.StopAllCoroutines();
    }
}
